/*
 * Builds the header and footer grids for printed pages, and keeps a numbered history of whole
 * program snapshots in undo_redo_Data for undo and redo. After an edit, undo_redo_setting fills
 * the check snapshot and compares it with the current slot; only when something differs does
 * undo_redo_ProgramSave copy the live settings into the next slot. The two click handlers move
 * Undo_Redo_CurrentNumber and restore that slot. They clear Common.UndoFlg while they work, so the
 * restore is not recorded as a new edit. Redo_able_Number marks the highest slot redo may reach,
 * and memo_redoEnable or a new save lowers it to the current slot.
 */
namespace WelvaVia
{
	/// <summary>
	/// MainWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// プリント用 ヘッダー作成
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		private System.Windows.Controls.Grid PrintingHedder_Makeed(int page)
		{
			// ページヘッダー
			var Hedder_Grid = new System.Windows.Controls.Grid
			{
				VerticalAlignment = System.Windows.VerticalAlignment.Top,
				Margin = new System.Windows.Thickness(30, 30, 30, 10),
			};

			// 行の定義
			var Heddar_GridRow1 = new System.Windows.Controls.RowDefinition();
			var Heddar_GridRow2 = new System.Windows.Controls.RowDefinition();
			var Heddar_GridColum1 = new System.Windows.Controls.ColumnDefinition();
			var Heddar_GridColum2 = new System.Windows.Controls.ColumnDefinition();
			var Heddar_GridColum3 = new System.Windows.Controls.ColumnDefinition();

			// Every row and column ends up at one star, which is also the WPF default for a
			// definition left unsized, so the three header cells share the width equally.
			Heddar_GridRow1.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
			Heddar_GridRow2.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
			Heddar_GridColum1.Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
			Heddar_GridColum3.Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
			Heddar_GridColum3.Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);

			Hedder_Grid.RowDefinitions.Add(Heddar_GridRow1);
			Hedder_Grid.RowDefinitions.Add(Heddar_GridRow2);
			Hedder_Grid.ColumnDefinitions.Add(Heddar_GridColum1);
			Hedder_Grid.ColumnDefinitions.Add(Heddar_GridColum2);
			Hedder_Grid.ColumnDefinitions.Add(Heddar_GridColum3);

			// 1行目 プログラマー
			var Programer_Name_TBlock = new System.Windows.Controls.TextBlock();
			// The row is never set, so this text sits in row 0, the default, at the left of the
			// header.
			System.Windows.Controls.Grid.SetColumn(Programer_Name_TBlock, 0);
			Programer_Name_TBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
			Hedder_Grid.Children.Add(Programer_Name_TBlock);
			Programer_Name_TBlock.Text = "SiO-X Programmer";

			// 1行目 ファイル名
			var Heddar_Text_Stack = new System.Windows.Controls.StackPanel();
			// The middle cell stacks two lines, the file name above the project name.
			System.Windows.Controls.Grid.SetColumn(Heddar_Text_Stack, 1);
			Heddar_Text_Stack.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
			Hedder_Grid.Children.Add(Heddar_Text_Stack);

			var Heddar_FileName_Text = new System.Windows.Controls.TextBlock();
			var Heddar_PrjName_Text = new System.Windows.Controls.TextBlock();

			Heddar_Text_Stack.Children.Add(Heddar_FileName_Text);
			Heddar_Text_Stack.Children.Add(Heddar_PrjName_Text);

			// FindResource throws if the key is missing from the resources. Each line is a
			// localized label, a space and the live value read at print time, so the header shows
			// the state when it is built.
			Heddar_FileName_Text.Text = FindResource("FileName_P").ToString() + " " + Common.g_FileName;
			Heddar_PrjName_Text.Text = FindResource("ProjectName_P").ToString() + " " + m_CommonData.etherData.ProjectName;

			// 1行目 ページ
			var Page_TBlock = new System.Windows.Controls.TextBlock();
			System.Windows.Controls.Grid.SetColumn(Page_TBlock, 2);
			Page_TBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
			Hedder_Grid.Children.Add(Page_TBlock);
			// The page number is passed in by the caller, so for page 3 the text is the label
			// followed by " 3".
			Page_TBlock.Text = FindResource("Page_P").ToString() + " " + page.ToString();

			// 2行目 仕切り線
			var Hedder_LineBorder = new System.Windows.Controls.Border();
			// The border has no child, so its height comes only from its top and bottom thickness.
			// The result is a thin, opaque, dark grey bar with 5 units of space above and below.
			Hedder_LineBorder.Margin = new System.Windows.Thickness(0, 5, 0, 5);
			Hedder_LineBorder.BorderThickness = new System.Windows.Thickness(1);
			Hedder_LineBorder.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 64, 64, 64));
			System.Windows.Controls.Grid.SetRow(Hedder_LineBorder, 1);
			// Spanning all three columns makes the divider run under the whole header row.
			System.Windows.Controls.Grid.SetColumnSpan(Hedder_LineBorder, 3);
			Hedder_Grid.Children.Add(Hedder_LineBorder);

			// ドックパネルの上に置く設定
			System.Windows.Controls.DockPanel.SetDock(Hedder_Grid, System.Windows.Controls.Dock.Top);
			// SetDock only takes effect once the caller adds the grid to a DockPanel. The grid is
			// returned without a parent.
			return Hedder_Grid;
		}

		/// <summary>
		/// プリント用 フッダー作成
		/// </summary>
		/// <returns></returns>
		private System.Windows.Controls.Grid PrintingHudder_Makeed()
		{
			// Builds the page footer: a divider on top and a right-aligned print timestamp below
			// it, docked to the bottom of the page.
			var Hudder_Grid = new System.Windows.Controls.Grid
			{
				VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
				Margin = new System.Windows.Thickness(30, 10, 30, 0),
			};

			// 行の定義
			var Hudder_GridRow1 = new System.Windows.Controls.RowDefinition();
			var Hudder_GridRow2 = new System.Windows.Controls.RowDefinition();

			Hudder_GridRow1.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
			Hudder_GridRow2.Height = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
			Hudder_Grid.RowDefinitions.Add(Hudder_GridRow1);
			Hudder_Grid.RowDefinitions.Add(Hudder_GridRow2);

			// 1行目 仕切り線
			var Hudder_LineBorder = new System.Windows.Controls.Border();
			Hudder_LineBorder.Margin = new System.Windows.Thickness(0, 5, 0, 5);
			Hudder_LineBorder.BorderThickness = new System.Windows.Thickness(1);
			Hudder_LineBorder.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 64, 64, 64));
			// The divider goes first here, so on the page it separates the body from the date.
			System.Windows.Controls.Grid.SetRow(Hudder_LineBorder, 0);
			Hudder_Grid.Children.Add(Hudder_LineBorder);

			// 2行目 日付
			var Pribting_Date = new System.Windows.Controls.TextBlock();
			System.Windows.Controls.Grid.SetRow(Pribting_Date, 1);
			Pribting_Date.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
			Hudder_Grid.Children.Add(Pribting_Date);
			// The time is read when the footer is built, so each footer carries its own build
			// time. "ddd" gives the abbreviated day name in the current culture.
			Pribting_Date.Text = System.DateTime.Now.ToString("yyyy/MM/dd(ddd) HH:mm:ss");

			// ドックパネルの下に置く設定
			System.Windows.Controls.DockPanel.SetDock(Hudder_Grid, System.Windows.Controls.Dock.Bottom);
			return Hudder_Grid;
		}


		/// <summary>
		/// Records the current program state as a new undo step, but only if it differs from the
		/// step already at Undo_Redo_CurrentNumber.
		/// </summary>
		public static void undo_redo_setting()
		{
			// The undo and redo handlers set this flag to false while they restore a slot, so a
			// restore never records itself as a new step.
			if (Common.UndoFlg)
			{
				// URskip equal to 1 suppresses recording entirely.
				if (URskip == 1) { return; }

				//  前回と保存要求を比較を行って確認情報を取る
				undo_redo_Check_ProgramSave();
				// undo_redo_Check_ProgramSave runs first because the comparison reads
				// undo_Redo_Data_Check. If nothing differs from the current slot, no new step is
				// stored and the redo state is left as it was.
				if (undo_redo_Data_Compare(Undo_Redo_CurrentNumber)) { return; }

				// Example with Undo_Redo of 10 and current slot 3: the counter becomes 4 and slot
				// 4 is saved. Because 4 is not the last slot, undo_redo_ProgramReset is then
				// called with 5, the slot just after the new step.
				if (Undo_Redo_CurrentNumber != (Undo_Redo - 1))
				{
					Undo_Redo_CurrentNumber = ++Undo_Redo_CurrentNumber;
					undo_redo_ProgramSave(Undo_Redo_CurrentNumber);
					if (Undo_Redo_CurrentNumber != (Undo_Redo - 1))
					{
						undo_redo_ProgramReset(Undo_Redo_CurrentNumber + 1);
					}
				}
				else
				{
					// At the last slot the buffer is full: undo_redo_ProgramMove runs and the last
					// slot is then overwritten, so the counter stays at Undo_Redo - 1.
					undo_redo_ProgramMove();
					undo_redo_ProgramSave(Undo_Redo_CurrentNumber);
				}

				// undoが動いたリドゥは動かないようにする
				m_CommonData.picUndo_Ene = true;
				// A new step always ends the redo range at the step just stored, so redo is
				// switched off.
				Redo_able_Number = Undo_Redo_CurrentNumber;
				m_CommonData.picRedo_Ene = false;
			}
		}

		/// <summary>
		/// アンドゥ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public async void picUndo_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Clearing the flag first keeps undo_redo_setting from recording the restore below as
			// an edit.
			Common.UndoFlg = false;
			SiOXPC.Focus();
			//  アンドゥ自体のCGを消す
			m_CommonData.picUndo_Ene = false;
			// The await yields to the UI thread for 50 ms. Other input, including another click,
			// can run in that gap. Because this is async void, an exception thrown here cannot be
			// caught by the caller.
			await System.Threading.Tasks.Task.Delay(50);
			m_CommonData.picRedo_Ene = true;
			// The counter never goes below 0. Example: from slot 1 it moves to 0, the undo flag
			// stays off, and slot 0 is restored.
			if (Undo_Redo_CurrentNumber > 0)
			{
				Undo_Redo_CurrentNumber = Undo_Redo_CurrentNumber - 1;
			}
			if (Undo_Redo_CurrentNumber == 0)
			{
				m_CommonData.picUndo_Ene = false;
			}
			// Slot 0 is restored even when the counter was already 0, so clicking at the bottom
			// reloads the oldest step.
			undo_redo_ProgramGet(Undo_Redo_CurrentNumber);
			if (Undo_Redo_CurrentNumber != 0)
			{
				m_CommonData.picUndo_Ene = true;
			}

			// A full collection is forced after each restore.
			System.GC.Collect();		//ゴミの回収
			Common.UndoFlg = true;
		}

		/// <summary>
		/// リドゥ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public async void picRedo_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// The redo flag serves as the guard. It is cleared before the await, so a second click
			// during the delay returns here.
			if (!m_CommonData.picRedo_Ene)
			{
				return;
			}
			SiOXPC.Focus();
			m_CommonData.picRedo_Ene = false;
			await System.Threading.Tasks.Task.Delay(50);
			Common.UndoFlg = false;
			m_CommonData.picUndo_Ene = true;
			// Example: current 3 and Redo_able_Number 5. The counter becomes 4; 4 is not 5, so
			// redo is turned back on below, and slot 4 is restored.
			Undo_Redo_CurrentNumber++;
			if (Undo_Redo_CurrentNumber == Redo_able_Number)
			{
				m_CommonData.picRedo_Ene = false;
			}
			// The counter is checked against the list size before the restore. An out-of-range
			// slot is skipped, but the counter keeps its new value.
			if (Undo_Redo_CurrentNumber >= 0 && Undo_Redo_CurrentNumber < undo_redo_Data.Count)
			{
				undo_redo_ProgramGet(Undo_Redo_CurrentNumber);
			}

			if (Undo_Redo_CurrentNumber != Redo_able_Number)
			{
				m_CommonData.picRedo_Ene = true;
			}

			System.GC.Collect();        //ゴミの回収
			Common.UndoFlg = true;
		}

		/// <summary>
		/// Ends the redo range at the current slot without saving anything, the same as the tail of
		/// undo_redo_setting.
		/// </summary>
		public void memo_redoEnable()
		{
			//	アンドゥが動いたリドゥは動かないようにする
			Redo_able_Number = Undo_Redo_CurrentNumber;
			m_CommonData.picRedo_Ene = false;
		}

		/// <summary>
		/// Copies every live setting into undo_redo_Data[Number]. The slot must already exist in
		/// the list. At the end it makes Number the current slot.
		/// </summary>
		private static void undo_redo_ProgramSave(int Number)
		{
			//ストップウォッチ作成（簡易的に時間計測）
			var sw = new System.Diagnostics.Stopwatch();
			//---計測開始
			sw.Start();


			// Output and flag data share one index range: outputs take 0 to OUT_NUM-1 and flags
			// follow from OUT_NUM. The compare method reads back the same combined range.
			for (int i = 0; i < Common.OUT_NUM; i++)
			{
				undo_redo_Data[Number].inputbox_DataEdit(i, m_CommonData.programOutData[i]);
			}
			for (int i = 0; i < CommonData.FLAG_NUM; i++)
			{
				undo_redo_Data[Number].inputbox_DataEdit(i + Common.OUT_NUM, m_CommonData.programFlgData[i]);
			}

            //ファイル名備考
            undo_redo_Data[Number].FilenameEdit(Common.g_FileName);
			// The file name and project name are part of the snapshot, so renaming either counts
			// as a change.
			undo_redo_Data[Number].PRJnameEdit(m_CommonData.etherData.ProjectName);

			// 個別信号備考
			//入力
			for (int i = 0; i < Common.IN_NUM; i++)
			{
				undo_redo_Data[Number].INmemoEdit(i, m_CommonData.signalIN[i].strMemo);
			}
			//出力
			for (int i = 0; i < Common.OUT_NUM; i++)
			{
				undo_redo_Data[Number].OUTmemoEdit(i, m_CommonData.signalOUT[i].strMemo);
			}
			//フラグ
			for (int i = 0; i < CommonData.FLAG_NUM; i++)
			{
				undo_redo_Data[Number].FLAGmemoEdit(i, m_CommonData.signalFLAG[i].strMemo);
			}
			//ether
			for (int i = 0; i < CommonData.ETHER_NUM; i++)
			{
				undo_redo_Data[Number].EthermemoEdit(i, m_CommonData.signalETHER[i].strMemo);
			}
			//TP（タッチパネル）
			for (int i = 0; i < Common.TP_NUM; i++)
			{
				undo_redo_Data[Number].TPmemoEdit(i, m_CommonData.signalTP[i].strMemo);
			}
			//Time
			for (int i = 0; i < Common.Tima_NUM; i++)
			{
				undo_redo_Data[Number].TimermemoEdit(i, m_CommonData.signalTIMER[i].strMemo);
			}
			//Counta
			for (int i = 0; i < Common.Counta_NUM; i++)
			{
				undo_redo_Data[Number].CountermemoEdit(i, m_CommonData.signalCOUNTER[i].strMemo);
			}
			//Serial
			for (int i = 0; i < Common.Serial_NUM; i++)
			{
				undo_redo_Data[Number].SerialmemoEdit(i, m_CommonData.signalSERIAL[i].strMemo);
			}
			//Free
			for (int i = 0; i < Common.Free_NUM; i++)
			{
				undo_redo_Data[Number].FreememoEdit(i, m_CommonData.signalFREE[i].strMemo);
			}
			//Jikoku
			for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
			{
				undo_redo_Data[Number].JikokurmemoEdit(i, m_CommonData.signalJIKOKU[i].strMemo);
			}
			//TPJikoku
			for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
			{
				undo_redo_Data[Number].TPJikokurmemoEdit(i, m_CommonData.signalTPJIKOKU[i].strMemo);
			}

			//Timaデータ取得
			for (int i = 0; i < CommonData.TIMER_NUM; i++)
			{
				// Each timer is stored as its count direction, unit, enable state and the
				// condition text built by TimaCond_CR.
				undo_redo_Data[Number].TimaEdit(i, Common.g_Func_Tima[i].countUPDOWN, Common.g_Func_Tima[i].Unit, Common.g_Func_Tima[i].EneDisa, TimaCond_CR(Common.g_Func_Tima[i]));
			}

			//Countaデータ取得
			for (int i = 0; i < CommonData.COUNTER_NUM; i++)
			{
				undo_redo_Data[Number].CountaEdit(i, CountaCond_CR(Common.g_Func_Counta[i]), Common.g_Func_Counta[i].EneDisa);
			}

			//Serial
			undo_redo_Data[Number].SerialMechaEdit(SerialMecha_Cond());
			for (int i = 0; i < CommonData.SERIAL_NUM; i++)
			{
				undo_redo_Data[Number].SerialEdit(i, Serial_Cond(i));
			}
			for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
			{
				undo_redo_Data[Number].JikokuEdit(i, Jikoku_Cond(i));
			}

			//BARCODE
			undo_redo_Data[Number].BarocdeEdit(Barcode_Cond());
			for (int i = 0; i < CommonData.BARCODE_NUM; i++)
			{
				undo_redo_Data[Number].Barocde_CheckEdit(i, Barcode_CheckData_Cond(i));
			}

			//FREE
			for (int i = 0; i < CommonData.FREE_NUM; i++)
			{
				undo_redo_Data[Number].FreeEdit(i, Free_Cond(i));
			}

			// Multi_CommandChange runs before the two shared lists are read, so the snapshot takes
			// whatever it leaves in g_0Rl_List and g_0Re_List.
			Multi_CommandChange();

			// Select pairs each entry with its position, so entry k is written to slot index k.
			// The list length sets how many positions are written.
			var MultiList_Com = System.Linq.Enumerable.Select(Common.g_0Rl_List, (value, index) => new { value, index });

			foreach (var x in MultiList_Com)
			{
				undo_redo_Data[Number].multiselectEdit(x.index, x.value);
			}

			var Multi_OnOffCom = System.Linq.Enumerable.Select(Common.g_0Re_List, (value, index) => new { value, index });

			foreach (var x in Multi_OnOffCom)
			{
				undo_redo_Data[Number].onoff_multiselectEdit(x.index, x.value);
			}

			// The memos of the multi signals are stored separately from their selections.
			for (int i = 0; i < Common.Multi_NUM; i++)
			{
				undo_redo_Data[Number].multiselectmemoEdit(i, m_CommonData.signalMulti[i].strMemo);
			}



			//ハードタイマー１のエディット
			undo_redo_Data[Number].dHardTimer1Edit(Common.g_Func_Hardtima.T1_Data.ToString());
			//ハードタイマー2のエディット
			undo_redo_Data[Number].dHardTimer2Edit(Common.g_Func_Hardtima.T2_Data.ToString());
			//フラッシングインターバル周期１のエディット
			undo_redo_Data[Number].dFlashInterval1Edit(Common.g_Func_ONOFFroop.Data1.ON_Time.ToString());
			//フラッシングオン時間１のエディット
			undo_redo_Data[Number].dFlashOnTime1Edit(Common.g_Func_ONOFFroop.Data1.OFF_Time.ToString());
			//フラッシングインターバル周期２のエディット
			undo_redo_Data[Number].dFlashInterval2Edit(Common.g_Func_ONOFFroop.Data2.ON_Time.ToString());
			//フラッシングオン時間２のエディット
			undo_redo_Data[Number].dFlashOnTime2Edit(Common.g_Func_ONOFFroop.Data2.OFF_Time.ToString());
			//フラッシングインターバル周期３のエディット
			undo_redo_Data[Number].dFlashInterval3Edit(Common.g_Func_ONOFFroop.Data3.ON_Time.ToString());
			//フラッシングオン時間３のエディット
			undo_redo_Data[Number].dFlashOnTime3Edit(Common.g_Func_ONOFFroop.Data3.OFF_Time.ToString());
			//起動時遅延時間
			undo_redo_Data[Number].INITdit(Common.g_Func_INIT.Data.ToString());

			//ネットワークIP用
			string[] IP = { m_CommonData.etherData.IpAdress1.ToString(), m_CommonData.etherData.IpAdress2.ToString(), m_CommonData.etherData.IpAdress3.ToString(), m_CommonData.etherData.IpAdress4.ToString() };
			// Each network address is stored as four strings, one per octet, in the order fields 1
			// to 4.
			undo_redo_Data[Number].IPEdit(IP);
			//ネットワークSubnetMask用
			string[] Subnet = { m_CommonData.etherData.SubnetMask1.ToString(), m_CommonData.etherData.SubnetMask2.ToString(), m_CommonData.etherData.SubnetMask3.ToString(), m_CommonData.etherData.SubnetMask4.ToString() };
			undo_redo_Data[Number].SubnetEdit(Subnet);
			//ネットワークDefaultGateway用
			string[] DefaultGateway = { m_CommonData.etherData.DefaultGateway1.ToString(), m_CommonData.etherData.DefaultGateway2.ToString(), m_CommonData.etherData.DefaultGateway3.ToString(), m_CommonData.etherData.DefaultGateway4.ToString() };
			undo_redo_Data[Number].DefaultGatewayEdit(DefaultGateway);
			//ネットワークPort用
			undo_redo_Data[Number].PortEdit(m_CommonData.etherData.Port.ToString());
			//ネットワークDHCP用
			undo_redo_Data[Number].DHCPEdit(System.Convert.ToInt32(m_CommonData.etherData.DHCP));
			//ネットワークタイマー用
			undo_redo_Data[Number].TimeOutONOFFEdit(System.Convert.ToInt32(m_CommonData.etherData.TimeoutOn));
			undo_redo_Data[Number].TimeOutSecEdit(m_CommonData.etherData.Timeout_Sec.ToString());
			// After the timeout values, the clock settings and cycle times are packed into single
			// strings. The clock string is the Auto and Manual values as integer text, then year
			// padded to 4 digits, month to seconds to 2, correction value to 4, then the mode;
			// month "3" becomes "03". PadLeft never shortens, so a longer value widens its field.
			// Each cycle value is multiplied by 100, truncated to an integer and written as at
			// least three uppercase hex digits, for example 0.5 to 50 to "032".
			undo_redo_Data[Number].TimeOutMinEdit(m_CommonData.etherData.Timeout_Min.ToString());
			//画面名用
			undo_redo_Data[Number].CTnameEdit(m_CommonData.etherData.ControllerName);
			//時刻
			undo_redo_Data[Number].CTTimeEdit(System.Convert.ToInt32(m_CommonData.ctData.Auto).ToString() +
											System.Convert.ToInt32(m_CommonData.ctData.Manual).ToString() + m_CommonData.ctData.Year.PadLeft(4, '0') + m_CommonData.ctData.Month.PadLeft(2, '0') +
											m_CommonData.ctData.Day.PadLeft(2, '0') + m_CommonData.ctData.Hour.PadLeft(2, '0') + m_CommonData.ctData.Minutes.PadLeft(2, '0') + m_CommonData.ctData.Seconds.PadLeft(2, '0') +
											m_CommonData.ctData.Correction_Value.PadLeft(4, '0') + m_CommonData.ctData.Correction_Mode.ToString());

			//サイクル
			undo_redo_Data[Number].CycleEdit((((int)(m_CommonData.cycleData.Timer * 100)).ToString("X3") +
											((int)(m_CommonData.cycleData.Counter * 100)).ToString("X3") +
											((int)(m_CommonData.cycleData.Serial * 100)).ToString("X3") +
											((int)(m_CommonData.cycleData.Barcode * 100)).ToString("X3") +
											((int)(m_CommonData.cycleData.SD * 100)).ToString("X3")));

			//MACアドレス
			string[] macaddress = { m_CommonData.etherData.MACAddress1.ToString(), m_CommonData.etherData.MACAddress2.ToString(), m_CommonData.etherData.MACAddress3.ToString(),
										m_CommonData.etherData.MACAddress4.ToString(),m_CommonData.etherData.MACAddress5.ToString(),m_CommonData.etherData.MACAddress6.ToString() };
			// The six MAC address parts are stored as strings in order, the same way as the IP
			// fields.
			undo_redo_Data[Number].MACAdressEdit(macaddress);
			//キーボードレイアウト
			undo_redo_Data[Number].KeybordLayoutEdit(m_CommonData.barcodeData.Keybord_Layout);

			//IPリミット用
			string buff = "";
			// The IP limit string starts with a fixed prefix, then the enable and mode values each
			// as at least one hex digit.
			buff = "0FD" + m_CommonData.etherData.IpLimit_Ene.ToString("X1") + m_CommonData.etherData.IpLimit_Mode.ToString("X1");

			//リミットIP
			for (int i = 0; i < m_CommonData.etherData.IpLimit.Count; i++)
			{
				buff = buff + m_CommonData.etherData.IpLimit[i].Ip1.ToString("X2");
				buff = buff + m_CommonData.etherData.IpLimit[i].Ip2.ToString("X2");
				buff = buff + m_CommonData.etherData.IpLimit[i].Ip3.ToString("X2");
				buff = buff + m_CommonData.etherData.IpLimit[i].Ip4.ToString("X2");
			}
			//設定範囲IP
			for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
			{
				buff = buff + m_CommonData.etherData.IpScope[i].Ip1.ToString("X2");
				buff = buff + m_CommonData.etherData.IpScope[i].Ip2.ToString("X2");
				buff = buff + m_CommonData.etherData.IpScope[i].Ip3.ToString("X2");
				buff = buff + m_CommonData.etherData.IpScope[i].Ip4.ToString("X2");
			}
			// The whole limit and scope configuration is kept and compared as this one string.
			undo_redo_Data[Number].IPLimitEdit(buff);



			// ロガー用
			undo_redo_Data[Number].log_DataEdit(m_CommonData.logOutProgram);

			// The free-text blocks cover both counts added together, and the compare method checks
			// the same range.
			for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
			{
				undo_redo_Data[Number].log_FreeTextEdit(m_CommonData.logFreeTextSettingData.set_1block[i], i);
			}

			// Log_CommandChange runs before g_logCheck_List is stored, in the same way as
			// Multi_CommandChange before the multi lists.
			Log_CommandChange();

			undo_redo_Data[Number].log_CheckEdit(Common.g_logCheck_List);
			undo_redo_Data[Number].log_ByteEdit(m_CommonData.LogParaData.Byte.ToString());


			// The counter is set here as well, so any caller of this method moves the current slot
			// to Number.
			Undo_Redo_CurrentNumber = Number;

			//ストップウォッチ終了
			sw.Stop();
			// The elapsed save time in milliseconds is written to the console.
			System.Console.WriteLine("データの保存時間:" + sw.ElapsedMilliseconds.ToString() + "ミリ秒");
		}


		/// <summary>
		/// Returns true only when the check snapshot matches slot Number in every field compared.
		/// The first difference returns false at once, so the order of the checks only affects
		/// speed.
		/// </summary>
		private static bool undo_redo_Data_Compare(int Number)
		{
			// Strings are compared with the == operator, which compares their contents.
			if (undo_Redo_Data_Check.FilenameGet() != undo_redo_Data[Number].FilenameGet()) { return false; }
			if (undo_Redo_Data_Check.PRJnameGet() != undo_redo_Data[Number].PRJnameGet()) { return false; }

			// 個別信号備考
			//入力
			for (int i = 1; i <= Common.IN_NUM; i++)
			{
				// These memo loops count from 1 and index with i - 1, so they cover index 0 up to
				// the count minus 1.
				if (undo_Redo_Data_Check.INmemoGet(i - 1) != undo_redo_Data[Number].INmemoGet(i - 1)) { return false; }
			}
			//出力
			for (int i = 1; i <= Common.OUT_NUM; i++)
			{
				if (undo_Redo_Data_Check.OUTmemoGet(i - 1) != undo_redo_Data[Number].OUTmemoGet(i - 1)) { return false; }
			}
			//フラグ
			for (int i = 1; i <= Common.FLG_NUM; i++)
			{
				if (undo_Redo_Data_Check.FLAGmemoGet(i - 1) != undo_redo_Data[Number].FLAGmemoGet(i - 1)) { return false; }
			}
			//ether
			for (int i = 1; i <= Common.Ether_NUM; i++)
			{
				if (undo_Redo_Data_Check.EthermemoGet(i - 1) != undo_redo_Data[Number].EthermemoGet(i - 1)) { return false; }
			}
			//TP（タッチパネル）
			for (int i = 1; i <= Common.TP_NUM; i++)
			{
				if (undo_Redo_Data_Check.TPmemoGet(i - 1) != undo_redo_Data[Number].TPmemoGet(i - 1)) { return false; }
			}
			//Time
			for (int i = 1; i <= CommonData.TIMER_NUM; i++)
			{
				if (undo_Redo_Data_Check.TimermemoGet(i - 1) != undo_redo_Data[Number].TimermemoGet(i - 1)) { return false; }
			}
			//Counta
			for (int i = 1; i <= CommonData.COUNTER_NUM; i++)
			{
				if (undo_Redo_Data_Check.CountermemoGet(i - 1) != undo_redo_Data[Number].CountermemoGet(i - 1)) { return false; }
			}
			//Serial
			for (int i = 1; i <= CommonData.SERIAL_NUM; i++)
			{
				if (undo_Redo_Data_Check.SerialmemoGet(i - 1) != undo_redo_Data[Number].SerialmemoGet(i - 1)) { return false; }
			}
			//Jikoku
			for (int i = 1; i <= CommonData.JIKOKU_NUM; i++)
			{
				if (undo_Redo_Data_Check.JikokumemoGet(i - 1) != undo_redo_Data[Number].JikokumemoGet(i - 1)) { return false; }
			}
			//Free
			for (int i = 1; i <= CommonData.FREE_NUM; i++)
			{
				if (undo_Redo_Data_Check.FreememoGet(i - 1) != undo_redo_Data[Number].FreememoGet(i - 1)) { return false; }
			}
			//TPJikoku
			for (int i = 1; i <= CommonData.TPJIKOKU_NUM; i++)
			{
				if (undo_Redo_Data_Check.TPJikokumemoGet(i - 1) != undo_redo_Data[Number].TPJikokumemoGet(i - 1)) { return false; }
			}

			//Timaデータ
			for (int i = 0; i < Common.Tima_NUM; i++)
			{
				// A timer counts as changed if any one of its four stored parts differs.
				if (undo_Redo_Data_Check.Tima_UpDownGet(i) != undo_redo_Data[Number].Tima_UpDownGet(i) ||
					undo_Redo_Data_Check.Tima_UnitGet(i) != undo_redo_Data[Number].Tima_UnitGet(i) ||
					undo_Redo_Data_Check.Tima_EneDisaGet(i) != undo_redo_Data[Number].Tima_EneDisaGet(i) ||
					undo_Redo_Data_Check.Tima_CountResetDataGet(i) != undo_redo_Data[Number].Tima_CountResetDataGet(i)) { return false; }
			}

			//Countaデータ
			for (int i = 0; i < Common.Counta_NUM; i++)
			{
				if (undo_Redo_Data_Check.Counta_AdSubResDataGet(i) != undo_redo_Data[Number].Counta_AdSubResDataGet(i)) { return false; }
				if (undo_Redo_Data_Check.Counta_EneDisaGet(i) != undo_redo_Data[Number].Counta_EneDisaGet(i)) { return false; }
			}

			//Serial
			if (undo_Redo_Data_Check.Serial_MachineGet() != undo_redo_Data[Number].Serial_MachineGet()) { return false; }
			for (int i = 0; i < Common.Serial_NUM; i++)
			{
				if (undo_Redo_Data_Check.Serial_DataGet(i) != undo_redo_Data[Number].Serial_DataGet(i)) { return false; }
			}

			//Barcode
			if (undo_Redo_Data_Check.Barcode_DataGet() != undo_redo_Data[Number].Barcode_DataGet()) { return false; }
			for (int i = 0; i < CommonData.BARCODE_NUM; i++)
			{
				if (undo_Redo_Data_Check.Barcode_Data_CheckGet(i) != undo_redo_Data[Number].Barcode_Data_CheckGet(i)) { return false; }
			}

			//Jikoku
			for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
			{
				if (undo_Redo_Data_Check.Jikoku_DataGet(i) != undo_redo_Data[Number].Jikoku_DataGet(i)) { return false; }
			}

			//FREE
			for (int i = 0; i < Common.Free_NUM; i++)
			{
				if (undo_Redo_Data_Check.Free_DataGet(i) != undo_redo_Data[Number].Free_DataGet(i)) { return false; }
			}

			//Multi
			for (int i = 0; i < Common.Multi_NUM; i++)
			{
				if (undo_Redo_Data_Check.multiselectGet(i) != undo_redo_Data[Number].multiselectGet(i)) { return false; }
			}
			for (int i = 0; i < Common.Multi_NUM; i++)
			{
				if (undo_Redo_Data_Check.onoff_multiselectGet(i) != undo_redo_Data[Number].onoff_multiselectGet(i)) { return false; }
			}

			for (int i = 1; i <= Common.Multi_NUM; i++)
			{
				if (undo_Redo_Data_Check.multiselectmemoGet(i - 1) != undo_redo_Data[Number].multiselectmemoGet(i - 1)) { return false; }
			}

			// The same two ProgramData objects are passed into every call, and each call's result
			// is assigned back before TransferData_Compare checks the pair.
			var dataold = new ProgramData();
			var datanew = new ProgramData();
			//出力データ +フラグ分
			for (int i = 1; i <= Common.OUT_NUM + Common.FLG_NUM; i++)
			{
				// The indexes run over the combined output-and-flag range written by
				// undo_redo_ProgramSave.
				dataold = undo_redo_Data[Number].inputbox_DataGet(i - 1, dataold);
				datanew = undo_Redo_Data_Check.inputbox_DataGet(i - 1, datanew);
				if (!TransferData_Compare(dataold, datanew)) { return false; }
			}
			//ハードタイマー１
			if (undo_Redo_Data_Check.dHardTimer1Get() != undo_redo_Data[Number].dHardTimer1Get()) { return false; }
			//ハードタイマー2のゲット
			if (undo_Redo_Data_Check.dHardTimer2Get() != undo_redo_Data[Number].dHardTimer2Get()) { return false; }
			//フラッシングインターバル周期１のゲット
			if (undo_Redo_Data_Check.dFlashInterval1Get() != undo_redo_Data[Number].dFlashInterval1Get()) { return false; }
			//フラッシングオン時間１のゲット
			if (undo_Redo_Data_Check.dFlashOnTime1Get() != undo_redo_Data[Number].dFlashOnTime1Get()) { return false; }
			//フラッシングインターバル周期２のゲット
			if (undo_Redo_Data_Check.dFlashInterval2Get() != undo_redo_Data[Number].dFlashInterval2Get()) { return false; }
			//フラッシングオン時間２のゲット
			if (undo_Redo_Data_Check.dFlashOnTime2Get() != undo_redo_Data[Number].dFlashOnTime2Get()) { return false; }
			//フラッシングインターバル周期３のゲット
			if (undo_Redo_Data_Check.dFlashInterval3Get() != undo_redo_Data[Number].dFlashInterval3Get()) { return false; }
			//フラッシングオン時間３のゲット
			if (undo_Redo_Data_Check.dFlashOnTime3Get() != undo_redo_Data[Number].dFlashOnTime3Get()) { return false; }
			//起動時遅延時間のゲット
			if (undo_Redo_Data_Check.INITGet() != undo_redo_Data[Number].INITGet()) { return false; }

			//ネットワークIP用
			string[] IP = undo_Redo_Data_Check.IPGet();
			// The loop length comes from the check snapshot's array, and the slot's array is read
			// at the same indexes.
			string[] IP2 = undo_redo_Data[Number].IPGet();
			for (int i = 0; i < IP.Length; i++)
			{
				if (IP[i] != IP2[i]) { return false; }
			}
			//ネットワークSubnet用
			string[] Subnet = undo_Redo_Data_Check.SubnetGet();
			string[] Subnet2 = undo_redo_Data[Number].SubnetGet();
			for (int i = 0; i < Subnet.Length; i++)
			{
				if (Subnet[i] != Subnet2[i]) { return false; }
			}
			//ネットワークDefaultGateway用
			string[] DefaultGateway = undo_Redo_Data_Check.DefaultGatewayGet();
			string[] DefaultGateway2 = undo_redo_Data[Number].DefaultGatewayGet();
			for (int i = 0; i < DefaultGateway.Length; i++)
			{
				if (DefaultGateway[i] != DefaultGateway2[i]) { return false; }
			}
			//ネットワークPort用
			if (undo_Redo_Data_Check.PortGet() != undo_redo_Data[Number].PortGet()) { return false; }
			//ネットワークDHCP用
			if (undo_Redo_Data_Check.DHCPGet() != undo_redo_Data[Number].DHCPGet()) { return false; }
			//ネットワークタイマー用
			if (undo_Redo_Data_Check.TimeOutONOFFGet() != undo_redo_Data[Number].TimeOutONOFFGet()) { return false; }
			if (undo_Redo_Data_Check.TimeOutSecGet() != undo_redo_Data[Number].TimeOutSecGet()) { return false; }
			if (undo_Redo_Data_Check.TimeOutMinGet() != undo_redo_Data[Number].TimeOutMinGet()) { return false; }
			//画面名用
			if (undo_Redo_Data_Check.CTnameGet() != undo_redo_Data[Number].CTnameGet()) { return false; }
			//時刻
			if (undo_Redo_Data_Check.CTtimeGet() != undo_redo_Data[Number].CTtimeGet()) { return false; }
			//MACアドレス
			string[] macaddress = undo_Redo_Data_Check.MACAdressGet();
			string[] macaddress2 = undo_redo_Data[Number].MACAdressGet();
			for (int i = 0; i < macaddress.Length; i++)
			{
				if (macaddress[i] != macaddress2[i]) { return false; }
			}
			//サイクル
			if (undo_Redo_Data_Check.CycleGet() != undo_redo_Data[Number].CycleGet()) { return false; }
			//キーボードレイアウト
			if (undo_Redo_Data_Check.KeybordLayoutGet() != undo_redo_Data[Number].KeybordLayoutGet()) { return false; }
			//IPリミットのゲット
			if (undo_Redo_Data_Check.IPLimitGet() != undo_redo_Data[Number].IPLimitGet()) { return false; }

			// The logger program data is compared through TransferData_Compare in the same way as
			// the output data.
			var dataold2 = new ProgramData();
			var datanew2 = new ProgramData();

			dataold2 = undo_redo_Data[Number].log_DataGet(dataold2);
			datanew2 = undo_Redo_Data_Check.log_DataGet(datanew2);

			if (!TransferData_Compare(dataold2, datanew2)) { return false; }

			if (undo_Redo_Data_Check.log_ByteGet() != undo_redo_Data[Number].log_ByteGet()) { return false; }
			if (undo_Redo_Data_Check.logCheckGet() != undo_redo_Data[Number].logCheckGet()) { return false; }

			for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
			{
				if (undo_Redo_Data_Check.log_FreeTextGet(i) != undo_redo_Data[Number].log_FreeTextGet(i)) { return false; }
			}

			// Reaching this line means no field differed, so undo_redo_setting stores no new step.
			return true;
		}
	}
}
