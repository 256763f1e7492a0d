using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// One named signal (IN1, OUT3, TMR5, ...). The tables in CommonData hold one instance per
    /// signal and the program rows, list views and binding paths ("signalIN[2].strMemo") all
    /// point at those same instances, so a memo typed on the memo tab shows everywhere at once.
    /// </summary>
    [Serializable]
    public class SignalItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Kind of a selected item (SelectedItem.nType). The value is the slot of the item in
        /// CommonData.selItemOnItem1; that slot's strCommand is the controller's type code, e.g.
        /// slot 8 (ETHERNET) is sent as code 4 and slot 22 (TP_TIMECODE) as code 28
        /// (CommandConvert_Write.ONCommand_ONCondition). Slots 5, 16, 17 and 23 to 27 have no
        /// name here.
        /// </summary>
        public enum Type
        {
            NULL = 0,
            CONTACT = 1,                //IN
            INTERLOCK = 2,              //OUT
            INTERNAL = 3,               //FLAG
            MULTICAST = 4,              //Multi
            STATION = 6,                //RUN
            DATETIME = 7,               //INIT
            ETHERNET = 8,               //Ether
            TIMECODE = 9,               //TP
            TIMER = 10,                 //Timer
            COUNTER = 11,               //Counter
            FREE = 12,                  //Free
            SERIAL = 13,                //Serial
            CLOCK = 14,                 //時刻
            BARCODE = 15,               //バーコード
            SCAN = 18,
            CODEPLUS = 19,
            BARCODETEST = 20,
            BARCODE_COMPARISON = 21,
            TP_TIMECODE = 22,           //TP時刻
            BARCODE_CLEAR0 = 28,        //signalBarcodeClear[0] (code 29)
            COUNTER_COMPARISON = 29,
            DETECTION_STATUS = 30,
            BARCODEPLUS = 31,
            CODESEGMENT = 32,
            SEGMENTTEST = 33,
            CODETEST = 34,
            BARCODE_CLEAR2 = 35,        //signalBarcodeClear[1] (code 36)
        }

        // Default frame of a signal button; the search clears back to this colour (#F7F7F7, 1).
        private static readonly SolidColorBrush DefaultBorderColor = CreateDefaultBorderColor();

        private static SolidColorBrush CreateDefaultBorderColor()
        {
            SolidColorBrush brush = new SolidColorBrush(Color.FromRgb(0xF7, 0xF7, 0xF7));
            brush.Freeze();
            return brush;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _strName = "";
        private string _strMemo = "";
        private string _strNo = "";
        private string _strCommand = "";
        private int _MemoNum;
        private Visibility _MemoNumVisible = Visibility.Hidden;
        [NonSerialized]
        private SolidColorBrush _BorderColor = DefaultBorderColor;
        [NonSerialized]
        private Thickness _BorderThick = new Thickness(1);

        public SignalItem()
        {
        }

        /// <summary>名称 (IN1, OUT1, ...)</summary>
        public string strName
        {
            get { return _strName; }
            set { _strName = value; RaisePropertyChanged("strName"); RaisePropertyChanged("strMemo_btn"); }
        }

        /// <summary>コメント</summary>
        public string strMemo
        {
            get { return _strMemo; }
            set
            {
                _strMemo = value;
                RaisePropertyChanged("strMemo");
                RaisePropertyChanged("strMemo_btn");
                RaisePropertyChanged("strMemo_btn_Display");
            }
        }

        /// <summary>通し番号 (1-based, as text)</summary>
        public string strNo
        {
            get { return _strNo; }
            set { _strNo = value; RaisePropertyChanged("strNo"); }
        }

        /// <summary>コマンド</summary>
        public string strCommand
        {
            get { return _strCommand; }
            set { _strCommand = value; RaisePropertyChanged("strCommand"); }
        }

        /// <summary>
        /// Caption of a function-block button: the memo, or the signal name while the memo is
        /// empty so that the button never goes blank.
        /// </summary>
        public string strMemo_btn
        {
            get { return string.IsNullOrEmpty(_strMemo) ? _strName : _strMemo; }
        }

        /// <summary>The memo as shown between brackets in the printed function list.</summary>
        public string strMemo_btn_Display
        {
            get { return _strMemo ?? ""; }
        }

        /// <summary>Length of the memo being typed (memo tab).</summary>
        public int MemoNum
        {
            get { return _MemoNum; }
            set { _MemoNum = value; RaisePropertyChanged("MemoNum"); }
        }

        /// <summary>The length counter shows only on the selected memo row.</summary>
        public Visibility MemoNumVisible
        {
            get { return _MemoNumVisible; }
            set { _MemoNumVisible = value; RaisePropertyChanged("MemoNumVisible"); }
        }

        /// <summary>Frame colour; the search marks hits with #F08080.</summary>
        public SolidColorBrush BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; RaisePropertyChanged("BorderColor"); }
        }

        public Thickness BorderThick
        {
            get { return _BorderThick; }
            set { _BorderThick = value; RaisePropertyChanged("BorderThick"); }
        }

        /// <summary>Sets the memo and notifies (memo tab).</summary>
        public void Set_strMemo(string _Data)
        {
            strMemo = _Data;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Brush and Thickness are not serializable; a copy starts with the default frame.
            _BorderColor = DefaultBorderColor;
            _BorderThick = new Thickness(1);
        }
    }
}
