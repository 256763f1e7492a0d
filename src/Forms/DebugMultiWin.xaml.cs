/*
 * Shows a debug view of one multi condition, chosen by the zero-based index given to the
 * constructor. When the content is first rendered, it adds a header monitor control bound to that
 * multi's monitor state and labels it with its 1-based number, optional memo and AND/OR mode.
 * Then, for each IN, OUT and FLG signal whose checkbox is set in the multi's configuration, it
 * builds a monitor control bound to that signal's monitor data and adds it to the matching list
 * box. The largest list count, capped at 16, is shared as MaxCol through the list boxes'
 * DataContext. MonitorWin and MonitorPaletteWin must be set before rendering, because they are
 * copied into every control, and closing clears this index in Common.MultiOpen.
 */
using System;
using System.Windows;
using WelvaVia;

namespace WelvaVia.Forms
{
	/// <summary>
	/// DebugMultiWin.xaml の相互作用ロジック
	/// </summary>
	public partial class DebugMultiWin : Window
	{
		/// <summary>
		/// Value object set as the DataContext of all three list boxes, so each of them reads the
		/// same MaxCol.
		/// </summary>
		public class MaxCount
		{
			public int MaxCol { get; set; }
		}

		private int _MultiIndex;
		public int MultiIndex
		{
			get { return _MultiIndex; }
			set { _MultiIndex = value; }
		}

		private MonitorWindow _MonitorWin;
		public MonitorWindow MonitorWin
		{
			get { return _MonitorWin; }
			set { _MonitorWin = value; }
		}

		private MonitorPaletteWindow _MonitorPaletteWin;
		public MonitorPaletteWindow MonitorPaletteWin
		{
			get { return _MonitorPaletteWin; }
			set { _MonitorPaletteWin = value; }
		}

		/// <summary>
		/// nIndx is the zero-based index used for MultiMonitorIO, signalMulti, g_Func_Multi and
		/// Common.MultiOpen.
		/// </summary>
		public DebugMultiWin(int nIndx)
		{
			InitializeComponent();
			MultiIndex = nIndx;
		}

		/// <summary>
		/// The controls are built on ContentRendered, after the first render, so the SizeToContent
		/// call at the end resizes the window to fit them.
		/// </summary>
		private void Window_ContentRendered(object sender, EventArgs e)
		{
			var MaxCount = new MaxCount();

			// Takes over the main window's resources, so FindResource for "Multi", "AND" and "OR"
			// finds its entries.
			Resources = Common.main.Resources;

			UC_MonitorLump MonUc;
			MonUc = new UC_MonitorLump();
			// The header control's button has zero height and both of its parts are disabled, so
			// it only shows the multi's state.
			MonUc.IO_Button.Height = 0;
			MonUc.MonitorPaletteWin = MonitorPaletteWin;
			MonUc.DataContext = MainWindow.m_CommonData.MultiMonitorIO[MultiIndex];
			MonUc.IO_Button.IsEnabled = false;
			MonUc.IO_Lump.IsEnabled = false;
			MonUc.MonitorWin = MonitorWin;
			Multi_IOLump_Panel.Children.Add(MonUc);

			// Example: index 2 gives the "Multi" resource text followed by "3", then "(memo)" if
			// the multi's memo is neither null nor empty.
			MultiName_Label.Content = FindResource("Multi").ToString() + (MultiIndex + 1).ToString();
			if (MainWindow.m_CommonData.signalMulti[MultiIndex].strMemo != null && MainWindow.m_CommonData.signalMulti[MultiIndex].strMemo != "")
			{
				MultiName_Label.Content +="(" + MainWindow.m_CommonData.signalMulti[MultiIndex].strMemo + ")";
			}
			// An ANDOR value of 0 shows AND, and any other value shows OR.
			if (Common.g_Func_Multi[MultiIndex].ANDOR == 0)
			{
				MultiAndOr_Label.Content = "<" + FindResource("AND").ToString() + ">";
			}
			else
			{
				MultiAndOr_Label.Content = "<" + FindResource("OR").ToString() + ">";
			}

			string TempStr;
			TempStr = "IN";
			// Only rows whose Cbox1 is checked get a control, and zero-based i is shown as i+1, so
			// i=0 becomes "IN1".
			for (int i = 0; i < CommonData.IN_NUM; i++)
			{
				if (Common.g_Func_Multi[MultiIndex].Data_IN[i].Func_multi_select_row_Cbox1_Check == true)
				{
					MonUc = new UC_MonitorLump();
					MonUc.Type = UC_MonitorLump.IO_Type.In;
					MonUc.IO_Lump.Style = (Style)MonUc.FindResource("IN_IO_Lump");
					//If onMulti(xxx)の押ダシ条件の表示(ON/OFF)
					if (Common.g_Func_Multi[MultiIndex].Data_IN[i].Func_multi_select_row_Rbtn1_Check == true)
					{
						// A filled circle marks a checked Rbtn1 and a hollow one marks an
						// unchecked one; for example, checked, i=4 and memo "X" give "●IN5(X)".
						MonUc.IO_Button.Content = "●";
					}
					else
					{
						MonUc.IO_Button.Content = "〇";
					}
					MonUc.IO_Button.Content += TempStr + (i + 1).ToString();
					// Only Length is tested here, so each signal memo must be non-null.
					if (MainWindow.m_CommonData.signalIN[i].strMemo.Length != 0)
					{
						MonUc.IO_Button.Content += "(" + MainWindow.m_CommonData.signalIN[i].strMemo + ")";
					}
					MonUc.IO_number = (i + 1).ToString();
					MonUc.IO_index = i;
					MonUc.MonitorWin = MonitorWin;
					MonUc.MonitorPaletteWin = MonitorPaletteWin;
					MonUc.DataContext = MainWindow.m_CommonData.INMonitorIO[MonUc.IO_index];
					MonUc.Name = TempStr + MonUc.IO_number;
					MonUc.IO_Lump.IsEnabled = false;
					IN_IOListBox.Items.Add(MonUc);

				}
			}
			TempStr = "OUT";
			for (int i = 0; i < CommonData.OUT_NUM; i++)
			{
				if (Common.g_Func_Multi[MultiIndex].Data_OUT[i].Func_multi_select_row_Cbox1_Check == true)
				{
					MonUc = new UC_MonitorLump();
					MonUc.Type = UC_MonitorLump.IO_Type.Out;
					//If onMulti(xxx)の押ダシ条件の表示(ON/OFF)
					if (Common.g_Func_Multi[MultiIndex].Data_OUT[i].Func_multi_select_row_Rbtn1_Check == true)
					{
						MonUc.IO_Button.Content = "●";
					}
					else
					{
						MonUc.IO_Button.Content = "〇";
					}
					MonUc.IO_Button.Content += TempStr + (i + 1).ToString();
					if (MainWindow.m_CommonData.signalOUT[i].strMemo.Length != 0)
					{
						MonUc.IO_Button.Content += "(" + MainWindow.m_CommonData.signalOUT[i].strMemo + ")";

					}
					MonUc.IO_number = (i + 1).ToString();
					MonUc.IO_index = i;
					MonUc.MonitorWin = _MonitorWin;
					MonUc.MonitorPaletteWin = MonitorPaletteWin;
					MonUc.DataContext = MainWindow.m_CommonData.OUTMonitorIO[MonUc.IO_index];
					MonUc.Name = TempStr + MonUc.IO_number;
					OUT_IOListBox.Items.Add(MonUc);
				}
			}
			TempStr = "FLG";
			for (int i = 0; i < CommonData.FLAG_NUM; i++)
			{
				if (Common.g_Func_Multi[MultiIndex].Data_FLG[i].Func_multi_select_row_Cbox1_Check == true)
				{
					MonUc = new UC_MonitorLump();
					MonUc.Type = UC_MonitorLump.IO_Type.Flag;
					//If onMulti(xxx)の押ダシ条件の表示(ON/OFF)
					if (Common.g_Func_Multi[MultiIndex].Data_FLG[i].Func_multi_select_row_Rbtn1_Check == true)
					{
						MonUc.IO_Button.Content = "●";
					}
					else
					{
						MonUc.IO_Button.Content = "〇";
					}
					MonUc.IO_Button.Content += TempStr + (i + 1).ToString();
					if (MainWindow.m_CommonData.signalFLAG[i].strMemo.Length != 0)
					{
						MonUc.IO_Button.Content += "(" + MainWindow.m_CommonData.signalFLAG[i].strMemo + ")";

					}
					MonUc.IO_number = (i + 1).ToString();
					MonUc.IO_index = i;
					MonUc.MonitorWin = _MonitorWin;
					MonUc.MonitorPaletteWin = MonitorPaletteWin;
					MonUc.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[MonUc.IO_index];
					MonUc.Name = TempStr + MonUc.IO_number;
					MonUc.IO_Lump.IsEnabled = false;
					FLAG_IOListBox.Items.Add(MonUc);
				}
			}

			// MaxCol is the largest of the three counts, capped at 16; for example, counts 3, 20
			// and 5 give 16.
			MaxCount.MaxCol = IN_IOListBox.Items.Count;
			if (IN_IOListBox.Items.Count < OUT_IOListBox.Items.Count)
			{
				MaxCount.MaxCol = OUT_IOListBox.Items.Count;
			}
			if (MaxCount.MaxCol < FLAG_IOListBox.Items.Count)
			{
				MaxCount.MaxCol = FLAG_IOListBox.Items.Count;
			}
			if (MaxCount.MaxCol > 16)
			{
				MaxCount.MaxCol = 16;
			}
			IN_IOListBox.DataContext = MaxCount;
			OUT_IOListBox.DataContext = MaxCount;
			FLAG_IOListBox.DataContext = MaxCount;
			SizeToContent = SizeToContent.WidthAndHeight;
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Marks this multi index as no longer open.
			Common.MultiOpen[MultiIndex] = false;
		}

    }
}
