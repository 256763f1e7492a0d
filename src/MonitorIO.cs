using System;
using System.ComponentModel;

namespace WelvaVia
{
    /// <summary>
    /// モニタ・シミュレーションでの１信号の状態。ランプやトグルスイッチの DataContext になり、
    /// "IO_State" や "OFFTimer1" にバインドされるので、書き換えを通知する
    /// （モニタの受信スレッドから書かれても WPF がバインドへ渡す）。
    /// </summary>
    [Serializable]
    public class MonitorIO : INotifyPropertyChanged
    {
        private bool _IO_State;
        private bool _IO_Edge;
        private bool _IO_Edge_OFF;
        private bool _ForcedOutput;
        private string _Memo = "";
        private string _IO_State_Run = "";
        private UserControls.UC_Sim_IO.Type _Type;
        private double _ONTimer;
        private double _OFFTimer1;
        private double _OFFTimer2;
        private int _Count;

        public MonitorIO()
        {
        }

        /// <summary>ON/OFF 状態。変わると IO_Edge（OFF→ON）か IO_Edge_OFF（ON→OFF）を立てる（下ろすのは読む側）</summary>
        public bool IO_State
        {
            get { return _IO_State; }
            set
            {
                // Compare before assigning. An edge flag is set only on a real transition, so
                // writing the same value again sets no edge.
                bool changed = (_IO_State != value);
                _IO_State = value;
                if (changed)
                {
                    // The edge flag is set after _IO_State already holds the new value, so a
                    // listener on IO_Edge or IO_Edge_OFF reads the new state. Nothing in this
                    // class clears either flag.
                    if (value) { IO_Edge = true; } else { IO_Edge_OFF = true; }
                }
                // This is raised even when the value did not change.
                RaisePropertyChanged("IO_State");
            }
        }

        /// <summary>OFF→ON の立ち上がりがあった</summary>
        public bool IO_Edge
        {
            get { return _IO_Edge; }
            set { _IO_Edge = value; RaisePropertyChanged("IO_Edge"); }
        }

        /// <summary>ON→OFF の立ち下がりがあった</summary>
        public bool IO_Edge_OFF
        {
            get { return _IO_Edge_OFF; }
            set { _IO_Edge_OFF = value; RaisePropertyChanged("IO_Edge_OFF"); }
        }

        /// <summary>強制出力中</summary>
        public bool ForcedOutput
        {
            get { return _ForcedOutput; }
            set { _ForcedOutput = value; RaisePropertyChanged("ForcedOutput"); }
        }

        /// <summary>信号のメモ</summary>
        public string Memo
        {
            get { return _Memo; }
            set { _Memo = value; RaisePropertyChanged("Memo"); }
        }

        /// <summary>RUN 状態の受信文字（"0" が停止）</summary>
        public string IO_State_Run
        {
            get { return _IO_State_Run; }
            set { _IO_State_Run = value; RaisePropertyChanged("IO_State_Run"); }
        }

        /// <summary>シミュレーション操作画面での種類</summary>
        public UserControls.UC_Sim_IO.Type Type
        {
            get { return _Type; }
            set { _Type = value; RaisePropertyChanged("Type"); }
        }

        /// <summary>ON条件の経過時間（秒）</summary>
        public double ONTimer
        {
            get { return _ONTimer; }
            set { _ONTimer = value; RaisePropertyChanged("ONTimer"); }
        }

        /// <summary>OFF条件１の経過時間（秒）</summary>
        public double OFFTimer1
        {
            get { return _OFFTimer1; }
            set { _OFFTimer1 = value; RaisePropertyChanged("OFFTimer1"); }
        }

        /// <summary>OFF条件２の経過時間（秒）</summary>
        public double OFFTimer2
        {
            get { return _OFFTimer2; }
            set { _OFFTimer2 = value; RaisePropertyChanged("OFFTimer2"); }
        }

        /// <summary>回数</summary>
        public int Count
        {
            get { return _Count; }
            set { _Count = value; RaisePropertyChanged("Count"); }
        }

        /// <summary>
        /// Keeps subscribers such as WPF bindings out of serialization. Without it, serializing an
        /// object that has listeners would try to serialize them too.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local means a handler removed on another thread after the null check
            // cannot lead to a call through null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
