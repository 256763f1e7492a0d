/*
 * Splash window that loads its XAML, then shows the title version text from
 * MainWindow.VersionSet_title in strVer.
 */
using System.Windows;
using System.Windows.Controls;

namespace WelvaVia
{
    /// <summary>
    /// FormSplash.xaml の相互作用ロジック
    /// </summary>
    public partial class FormSplash : Window
    {
        public FormSplash()
        {
            InitializeComponent();
            strVer.Content = WelvaVia.MainWindow.VersionSet_title();
        }
    }
}
