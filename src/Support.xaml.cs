/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;


namespace WelvaVia
{
    /// <summary>
    /// Support.xaml の相互作用ロジック
    /// </summary>
    public partial class Support : UserControl
    {
        public Support()
        {
            InitializeComponent();
        }
    }
}
