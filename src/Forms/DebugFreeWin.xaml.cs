using System;
using System.Windows;
using WelvaVia;

namespace WelvaVia.Forms
{
	/// <summary>
	/// DebugFreeWin.xaml の相互作用ロジック
	/// モニタ中のフリー条件の表示。中身（ランプ・式の行）は UC_MonitorLump が作って入れる。
	/// </summary>
	public partial class DebugFreeWin : Window
	{
		private int _Index;
		/// <summary>
		/// 0 始まりのフリー番号。FreeOpen の添字。
		/// </summary>
		public int Index
		{
			get { return _Index; }
			set { _Index = value; }
		}

		public DebugFreeWin()
		{
			InitializeComponent();
			// Without a main window the window keeps its own resources. Otherwise resource keys
			// resolve the same as in the main window.
			if (Common.main != null)
			{
				Resources = Common.main.Resources;
			}
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// 同じフリー番号のウィンドウを再び開けるようにする
			Common.FreeOpen[Index] = false;
		}
	}
}
