using System;
using System.ComponentModel;

namespace WelvaVia
{
    /// <summary>
    /// One check row of the log settings (LogOutSettingData): whether the signal is logged, its
    /// index in its group, the group number (IN 0, OUT 1, FLAG 2, Multi 3, FREE 4, TP 5, ETHER 6,
    /// TIMER 7, COUNTER 8, SERIAL 9, BARCODE 10, BARCODETEXT 11, FREETEXT 12) and the signal
    /// whose name and memo the row shows.
    /// </summary>
    [Serializable]
    public class ListViewItems : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _Selected;
        private int _nNo;
        private int _nType;
        private SignalItem _signalitem = new SignalItem();

        public ListViewItems()
        {
        }

        /// <summary>ログ出力対象</summary>
        public bool Selected
        {
            get { return _Selected; }
            set { _Selected = value; RaisePropertyChanged("Selected"); }
        }

        /// <summary>Index in the group (0-based).</summary>
        public int nNo
        {
            get { return _nNo; }
            set { _nNo = value; RaisePropertyChanged("nNo"); }
        }

        /// <summary>Group number.</summary>
        public int nType
        {
            get { return _nType; }
            set { _nType = value; RaisePropertyChanged("nType"); }
        }

        public SignalItem signalitem
        {
            get { return _signalitem; }
            set { _signalitem = value; RaisePropertyChanged("signalitem"); }
        }
    }
}
