using System;
using System.ComponentModel;

namespace WelvaVia
{
    /// <summary>
    /// シミュレーション操作画面 (SimOperation) で入力する値。各項目は画面の行の DataContext になるので
    /// 変更を通知する。配列の大きさは SimOperation が行を作るループの上限に合わせてある。
    /// </summary>
    [Serializable]
    public class SimulationData
    {
        /// <summary>変更通知の共通部分</summary>
        [Serializable]
        public abstract class NotifyBase : INotifyPropertyChanged
        {
            /// <summary>
            /// Subscribers are not serialized, so a serialized copy carries no listeners and the
            /// bindings need not be serializable.
            /// </summary>
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Copying the delegate first keeps the null check and the call on the same handler
            /// list.
            /// </summary>
            protected void RaisePropertyChanged(string propertyName)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>クロック設定値（時・分は２桁の文字列）</summary>
        [Serializable]
        public class ClockValue : NotifyBase
        {
            /// <summary>
            /// Hour and minute are two-digit strings, so a fresh clock shows 00:00.
            /// </summary>
            private string _Hour = "00";
            private string _Min = "00";
            /// <summary>
            /// The date is taken when the object is built, not when the screen is shown.
            /// </summary>
            private DateTime _SelectedDate = DateTime.Today;

            public string Hour
            {
                get { return _Hour; }
                set { _Hour = value; RaisePropertyChanged("Hour"); }
            }
            public string Min
            {
                get { return _Min; }
                set { _Min = value; RaisePropertyChanged("Min"); }
            }
            public DateTime SelectedDate
            {
                get { return _SelectedDate; }
                set { _SelectedDate = value; RaisePropertyChanged("SelectedDate"); }
            }
        }

        /// <summary>テキスト１つ（フリーテキスト・マスターテキスト・TP/ETHER バーコード）</summary>
        [Serializable]
        public class TextValue : NotifyBase
        {
            private string _Text = "";
            private int _Index;

            public string Text
            {
                get { return _Text; }
                set { _Text = value; RaisePropertyChanged("Text"); }
            }
            /// <summary>表示用の番号（1始まり）</summary>
            public int Index
            {
                get { return _Index; }
                set { _Index = value; RaisePropertyChanged("Index"); }
            }
        }

        /// <summary>バーコードのスキャン LED</summary>
        [Serializable]
        public class BarcodeValue : NotifyBase
        {
            private bool _ScanLED;

            public bool ScanLED
            {
                get { return _ScanLED; }
                // Raised only on a change: LED_ON_Stopwatch sets it in a loop on a pool thread.
                set { if (_ScanLED == value) return; _ScanLED = value; RaisePropertyChanged("ScanLED"); }
            }
        }

        /// <summary>TP／ETHER のタイマ・カウンタ設定値（文字列で入力）</summary>
        [Serializable]
        public class TPEtherValue : NotifyBase
        {
            /// <summary>
            /// Stored as the text bound to the box. Sim_Ope_TPs checks that text and converts it
            /// into the engine's integer values.
            /// </summary>
            private string _TP_Ether_Value = "0";
            private int _Index;

            public string TP_Ether_Value
            {
                get { return _TP_Ether_Value; }
                set { _TP_Ether_Value = value; RaisePropertyChanged("TP_Ether_Value"); }
            }
            /// <summary>表示用の番号（1始まり）</summary>
            public int Index
            {
                get { return _Index; }
                set { _Index = value; RaisePropertyChanged("Index"); }
            }
        }

        /// <summary>シリアル受信値</summary>
        [Serializable]
        public class SerialValue : NotifyBase
        {
            private bool _Serial_Value_Num;
            private string _Serial_Value = "";
            private string _Memo = "";
            private int _Index;
            private bool _SerialMode;

            /// <summary>受信値を数値として扱う（受信形式が文字列以外）</summary>
            public bool Serial_Value_Num
            {
                get { return _Serial_Value_Num; }
                set { _Serial_Value_Num = value; RaisePropertyChanged("Serial_Value_Num"); }
            }
            public string Serial_Value
            {
                get { return _Serial_Value; }
                set { _Serial_Value = value; RaisePropertyChanged("Serial_Value"); }
            }
            public string Memo
            {
                get { return _Memo; }
                set { _Memo = value; RaisePropertyChanged("Memo"); }
            }
            /// <summary>表示用の番号（1始まり）</summary>
            public int Index
            {
                get { return _Index; }
                set { _Index = value; RaisePropertyChanged("Index"); }
            }
            /// <summary>シリアルのモード（g_Func_Serial_Set.Mode_index が 1 のとき true）</summary>
            public bool SerialMode
            {
                get { return _SerialMode; }
                // Raising this change is what makes Sim_Ope_Serial enable or disable its box,
                // because SerialMode is set after the rows already exist.
                set { _SerialMode = value; RaisePropertyChanged("SerialMode"); }
            }
        }

        public ClockValue ClockValueIO { get; set; }
        public TextValue FreeTextSimulationIO { get; set; }
        public BarcodeValue BarcodeSimulationIO { get; set; }
        public TextValue[] Text_MasterSimulationIO { get; set; }
        public SerialValue[] SerialSimulationIO { get; set; }
        public TPEtherValue[] Ether_TimerSimulationIO { get; set; }
        public TPEtherValue[] Ether_CounterSimulationIO { get; set; }
        public TextValue[] Ether_BarcodeSimulationIO { get; set; }
        public TPEtherValue[] TP_TimerSimulationIO { get; set; }
        public TPEtherValue[] TP_CounterSimulationIO { get; set; }
        public TextValue[] TP_BarcodeSimulationIO { get; set; }

        /// <summary>
        /// Every member and every array element is created here, so no row binds to null. Each
        /// array length is a shared constant that has to cover the rows SimOperation builds; a row
        /// past the end has no data.
        /// </summary>
        public SimulationData()
        {
            ClockValueIO = new ClockValue();
            FreeTextSimulationIO = new TextValue();
            BarcodeSimulationIO = new BarcodeValue();
            // The master texts are sized by CommonData.BARCODE_WRITE_NUM. All other arrays use
            // counts from Common.
            Text_MasterSimulationIO = NewArray<TextValue>(CommonData.BARCODE_WRITE_NUM);
            SerialSimulationIO = NewArray<SerialValue>(Common.Serial_NUM);
            Ether_TimerSimulationIO = NewArray<TPEtherValue>(Common.Ether_Timer_NUM);
            Ether_CounterSimulationIO = NewArray<TPEtherValue>(Common.Ether_Counter_NUM);
            Ether_BarcodeSimulationIO = NewArray<TextValue>(Common.Ether_Barcode_NUM);
            TP_TimerSimulationIO = NewArray<TPEtherValue>(Common.TP_Timer_NUM);
            TP_CounterSimulationIO = NewArray<TPEtherValue>(Common.TP_Counter_NUM);
            TP_BarcodeSimulationIO = NewArray<TextValue>(Common.TP_Barcode_NUM);
        }

        /// <summary>要素をすべて既定値で作った配列を返す（番号 Index は SimOperation が振る）</summary>
        private static T[] NewArray<T>(int count) where T : new()
        {
            // Filling every slot matters because a new array of a class type holds only nulls. A
            // count of 0 gives an empty array, not null, and a negative count throws.
            T[] array = new T[count];
            for (int i = 0; i < count; i++)
            {
                array[i] = new T();
            }
            return array;
        }
    }
}
