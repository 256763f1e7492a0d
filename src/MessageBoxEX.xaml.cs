/*
 * Custom message dialog whose text, icon type and image come from a Message_class object used as
 * its DataContext. The constructor sizes the window to its content and focuses btn_ok when the
 * XAML defines it. It then takes its resources from Common.main and relabels the buttons through
 * resource keys when OKCancel_Type is 2 or 3. Message_class raises PropertyChanged from each
 * setter, so bound controls refresh when a value changes. The two click handlers record the choice
 * in takeout before closing, so a caller reads takeout after the window is gone.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace WelvaVia
{
    /// <summary>
    /// MessageBoxEX.xaml の相互作用ロジック
    /// </summary>
    public partial class MessageBoxEX : Window
    {
        /// <summary>
        /// Underlying values follow declaration order: Info 0, Warning 1, Err 2, none 3.
        /// </summary>
        public enum Err_Type
        {
            Info,
            Warning,
            Err,
            none            //アイコンなし
        }
        /// <summary>
        /// Underlying values follow declaration order, so WaitEnd is 2 and Next is 3. These are the
        /// numbers the constructor tests on the int OKCancel_Type.
        /// </summary>
        public enum OKCancel_Type
        {
            OK,
            OKCancel,
            WaitEnd,        //指定したタイミングまで終わるまで待つ　＊キャンセルは中断　
            Next            //指定したタイミングで次へ進行していいか　　＊キャンセルは中断
        }

        /// <summary>
        /// Dialog result. It is false until a button handler runs, so it stays false if the window
        /// is closed by any other route.
        /// </summary>
        private bool _takeout;
        public bool takeout
        {
            get { return _takeout; }
            set { _takeout = value; }
        }
        public MessageBoxEX(Message_class message_class)
        {
            InitializeComponent();
            this.DataContext = message_class;
            this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            if (this.FindName("btn_ok") != null)
            {
                this.btn_ok.Focus();
            }
            // Resources are replaced with those of Common.main before the FindResource calls
            // below, which look up the localized button captions.
            this.Resources = Common.main.Resources;
            // With WaitEnd (2) both captions change, and with Next (3) only the OK caption
            // changes. Any other value keeps the captions from the XAML.
            if (message_class.OKCancel_Type == 2)
            {
                txtOK.Text = this.FindResource("待機").ToString();
                txtCancel.Text = this.FindResource("中断").ToString();
            }
            if (message_class.OKCancel_Type == 3)
            {
                txtOK.Text = this.FindResource("次へ").ToString();
            }
        }
        public class Message_class : INotifyPropertyChanged
        {

            /// <summary>
            /// プロパティが変更された時に発生するイベントです。
            /// </summary>
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Each setter stores the value and then raises PropertyChanged with the property's
            /// name. A change made after the window opens therefore shows in the bound controls.
            /// </summary>
            public int _OKCancel_Type;
            public int OKCancel_Type
            {
                get { return _OKCancel_Type; }
                set
                {
                    _OKCancel_Type = value;
                    OnPropertyChanged("OKCancel_Type");
                }
            }

            public int _Err_Type;
            public int Err_Type
            {
                get { return _Err_Type; }
                set
                {
                    _Err_Type = value;
                    OnPropertyChanged("Err_Type");
                }
            }
            /// <summary>
            /// Both message strings start empty rather than null, so bound text shows nothing until
            /// they are set.
            /// </summary>
            public string _Message = "";
            public string Message
            {
                get { return _Message; }
                set
                {
                    _Message = value;
                    OnPropertyChanged("Message");
                }
            }
            public string _Message2 = "";
            public string Message2
            {
                get { return _Message2; }
                set
                {
                    _Message2 = value;
                    OnPropertyChanged("Message2");
                }
            }

            public ImageSource _Image;
            public ImageSource Image1
            {
                set
                {
                    _Image = value;
                    OnPropertyChanged("Image1");
                }
                get
                {
                    return _Image;
                }

            }

            /// <summary>
            /// Takes the caller's member name through CallerMemberName when no name is passed.
            /// </summary>
            void RaisePropertyChanged([CallerMemberName]string propertyName = null)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #region OnPropertyChanged
            /// <summary>
            /// PropertyChangedイベントを発生させます。
            /// </summary>
            /// <param name="name">変更されたプロパティの名前です。</param>
            private void OnPropertyChanged(string name)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged
                        (this, new PropertyChangedEventArgs(name));
                }
            }
            #endregion
            #region InvokePropertyChanged
            /// <summary>
            /// PropertyChangedイベントを発生させます。
            /// </summary>
            /// <param name="e"> PropertyChangedイベントに送る引数です。</param>
            private void InvokePropertyChanged(PropertyChangedEventArgs e)
            {
                // The delegate is copied to a local before the null check, so the check and the
                // call see the same handler list.
                var eh = PropertyChanged;
                if (eh != null)
                {
                    eh(this, e);
                }
            }
            #endregion
        }
        /// <summary>
        /// Sets takeout to true before closing, so the choice survives the window.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            takeout = true;
            this.Close();
        }


        /// <summary>
        /// Sets takeout to false before closing; this is also the value a caller sees if the window
        /// closes without either button.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            takeout = false;
            this.Close();
        }

    }
}
