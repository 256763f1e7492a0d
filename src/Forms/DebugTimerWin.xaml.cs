using System.Windows;
namespace WelvaVia.Forms
{
	/// <summary>
	/// DebugTimerWin.xaml の相互作用ロジック
	/// </summary>
	public partial class DebugTimerWin : Window
	{
		/// <summary>
		/// This window has no Closing handler, so closing it clears no open flag.
		/// </summary>
		public DebugTimerWin()
		{
			InitializeComponent();
			SizeToContent = SizeToContent.WidthAndHeight;
		}
	}
}
