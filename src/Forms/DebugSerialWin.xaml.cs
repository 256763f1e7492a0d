/*
 * Debug window for one serial entry; Index must be set, because closing clears
 * Common.seriOpen[Index].
 */
using System.Windows;
using WelvaVia;

namespace WelvaVia.Forms
{
	/// <summary>
	/// DebugSerialWin.xaml の相互作用ロジック
	/// </summary>
	public partial class DebugSerialWin : Window
	{
		public int Index;

		public DebugSerialWin()
		{
			InitializeComponent();
			SizeToContent = SizeToContent.WidthAndHeight;
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Common.seriOpen[Index] = false;
		}
	}
}
