/*
 * Confirmation dialog with fixed XAML content. The constructor focuses btn_ok when the XAML
 * defines it and takes resources from Common.main. The two buttons set takeout to true or false
 * before closing, so the caller reads takeout once the window has closed.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace WelvaVia
{
    /// <summary>
    /// MessageBoxEX_Update.xaml の相互作用ロジック
    /// </summary>


    public partial class MessageBoxEX_Update : Window
    {
        private bool _takeout;

        public bool takeout
        {
            get { return _takeout; }
            set { _takeout = value; }
        }
        public MessageBoxEX_Update()
        {
            InitializeComponent();
            if (this.FindName("btn_ok") != null)
            {
                this.btn_ok.Focus();
            }
            this.Resources = Common.main.Resources;
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            takeout = true;
            this.Close();
        }
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            takeout = false;
            this.Close();
        }
    }
}
