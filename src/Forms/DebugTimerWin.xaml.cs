using System.Windows;
namespace WelvaVia.Forms
{
	/// <summary>
	/// DebugTimerWin.xaml の相互作用ロジック
	/// </summary>
	public partial class DebugTimerWin : Window
	{
		/// <summary>
		/// This window has no Closing handler; UC_Debug.OpenDetail, which opens it, clears TimOpen or
		/// CountOpen when it closes.
		/// </summary>
		public DebugTimerWin()
		{
			InitializeComponent();
			SizeToContent = SizeToContent.WidthAndHeight;
		}
	}
}
