using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


namespace WelvaVia
{
	/// <summary>
	/// Writes the whole current program to a project file, in the sectioned text format that
	/// MainWindow.ReadFileHex reads back (MainWindow.xaml.ReadFile.cs). Each section is a header
	/// line, a line holding the number of data lines, the data lines, and one empty line that
	/// ReadFileHex skips after every section. The file is UTF-16 with a byte order mark: that is
	/// what FileStreams.streamReaderMake opens again from the first line (its second line, the
	/// count of the file-name section, parses as a number).
	/// SaveDataGet collects the data (before the save dialog opens), SavePosData writes it.
	/// </summary>
	class FileWrite2
	{
		//--------------------------------------------------
		//  保存ファイル
		//--------------------------------------------------
		private string FileName = "";
		private string Title = "";
		private MainWindow mainWindow = null;

		// SaveDataGet で集めた各セクション（見出しとデータ行）
		private List<KeyValuePair<string, List<string>>> Sections = new List<KeyValuePair<string, List<string>>>();
		// SaveDataGet が最後まで済んだとき true
		private bool DataReady = false;

		public MainWindow MainWindowEdit
		{
			set { this.mainWindow = value; }
		}

		public string FileNameEdit
		{
			set { this.FileName = value; }
		}

		public string TitleEdit
		{
			set { this.Title = value; }
		}

		//--------------------------------------------------
		//  保存データの取得
		//--------------------------------------------------
		/// <summary>
		/// Collects every section from Common.g_Func_* and MainWindow.m_CommonData. The sections
		/// go in the order ReadFileHex needs: the version before the sections that depend on it,
		/// and the timer section before the other function blocks (its header resets them all).
		/// A failure leaves nothing to save, so SavePosData then returns false.
		/// </summary>
		public void SaveDataGet()
		{
			Sections.Clear();
			DataReady = false;
			try
			{
				CommonData data = MainWindow.m_CommonData;

				// ファイル名 is added by SavePosData, when the path is known.
				AddSection("バージョン", VersionLines());
				AddSection("プログラム", ProgramLines(data));
				AddSection("メモ", MemoLines(data));
				AddSection("タイマ", TimaLines());
				AddSection("カウンタ", CountaLines());
				AddSection("複数選択", MultiLines());
				AddSection("自由入力", FreeLines());
				AddSection("シリアル機器", SerialMachineLines());
				AddSection("シリアル通信", SerialLines());
				AddSection("バーコード", BarcodeLines());
				AddSection("バーコードその他", BarcodeOtherLines());
				AddSection("INIT", InitLines());
				AddSection("ONOFF繰返し", OnOffRoopLines());
				AddSection("ハードタイマ", HardTimaLines());
				AddSection("時刻", ClockLines());
				AddSection("LOG条件", LogTriggerLines(data));
				AddSection("LOG保存項目", LogSaveLines(data));
				AddSection("パラメータ", ParameterLines(data));
				DataReady = true;
			}
			catch (Exception er)
			{
				System.Console.WriteLine(er.Message);
				Sections.Clear();
				DataReady = false;
			}
		}

		//--------------------------------------------------
		//  ファイルへ保存
		//--------------------------------------------------
		/// <summary>
		/// Writes the collected data to FileName and returns the path in p_strPath. Returns false,
		/// without throwing, when no file was chosen, when SaveDataGet did not complete or when the
		/// file cannot be written; the caller shows its own message then.
		/// </summary>
		public bool SavePosData(out string p_strPath)
		{
			p_strPath = FileName;
			if ((FileName == null) || (FileName == "") || (DataReady == false))
			{
				return false;
			}

			try
			{
				string name = Path.GetFileName(FileName);
				if (name == "")
				{
					name = Title;
				}

				StringBuilder sb = new StringBuilder();
				AppendSection(sb, "ファイル名", new List<string>() { name });
				foreach (KeyValuePair<string, List<string>> section in Sections)
				{
					AppendSection(sb, section.Key, section.Value);
				}

				// Encoding.Unicode writes UTF-16 LE with its byte order mark.
				File.WriteAllText(FileName, sb.ToString(), Encoding.Unicode);
			}
			catch (Exception er)
			{
				System.Console.WriteLine(er.Message);
				return false;
			}
			return true;
		}

		private void AddSection(string header, List<string> lines)
		{
			Sections.Add(new KeyValuePair<string, List<string>>(header, lines));
		}

		private static void AppendSection(StringBuilder sb, string header, List<string> lines)
		{
			sb.Append(header).Append("\r\n");
			sb.Append(lines.Count.ToString()).Append("\r\n");
			foreach (string line in lines)
			{
				sb.Append(line).Append("\r\n");
			}
			// ReadFileHex reads one more line after every section.
			sb.Append("\r\n");
		}

		#region セクション

		// バージョン: the tool's version ("1.31.1.31"). ReadFileHex joins its first two parts
		// into the file version (1.31), which selects the newest (1.3) layouts below.
		private List<string> VersionLines()
		{
			return new List<string>() { System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() };
		}

		// プログラム: one line per OUT then FLAG row, the 0NA and 0NC texts of Send_0NA without
		// their prefix, joined by a tab.
		private List<string> ProgramLines(CommonData data)
		{
			List<string> lines = new List<string>();
			for (int i = 0; i < CommonData.OUT_NUM + CommonData.FLAG_NUM; i++)
			{
				ProgramData program;
				int addr;
				if (i >= CommonData.OUT_NUM)
				{
					addr = 256 + (i - CommonData.OUT_NUM);
					program = data.programFlgData[i - CommonData.OUT_NUM];
				}
				else
				{
					addr = i;
					program = data.programOutData[i];
				}

				StringBuilder text = new StringBuilder();
				text.Append(addr.ToString("X3"));
				text.Append(CommandConvert_Write.EnabledCommand(program));
				string[] strONCommand = CommandConvert_Write.ONCommand(program, i, data.ValueItemSymbol);
				text.Append(strONCommand[0]);
				text.Append(CommandConvert_Write.ONCommand_Joutai(program, data.selItemOnSituation));
				text.Append(CommandConvert_Write.OFFCommand(program));
				text.Append("\t");
				text.Append(addr.ToString("X3"));
				text.Append(strONCommand[1]);
				lines.Add(text.ToString());
			}
			return lines;
		}

		// メモ: per signal group a marker line, the count, and one memo per signal. The serial
		// group goes last: ReadFileHex keeps serial memos only up to line Serial_NUM + 1175 of
		// the section, which is where the last one falls when the other groups come first
		// (1174 lines of them, then the serial marker and count).
		private List<string> MemoLines(CommonData data)
		{
			List<string> lines = new List<string>();
			AddMemo(lines, "MEMO_IN", data.signalIN);
			AddMemo(lines, "MEMO_OUT", data.signalOUT);
			AddMemo(lines, "MEMO_FLAG", data.signalFLAG);
			AddMemo(lines, "MEMO_ETHER", data.signalETHER);
			AddMemo(lines, "MEMO_TP", data.signalTP);
			AddMemo(lines, "MEMO_MULTI", data.signalMulti);
			AddMemo(lines, "MEMO_FREE", data.signalFREE);
			AddMemo(lines, "MEMO_COUNTER", data.signalCOUNTER);
			AddMemo(lines, "MEMO_TIMER", data.signalTIMER);
			AddMemo(lines, "MEMO_JIKOKU", data.signalJIKOKU);
			AddMemo(lines, "MEMO_TPJIKOKU", data.signalTPJIKOKU);
			AddMemo(lines, "MEMO_SERIAL", data.signalSERIAL);
			return lines;
		}

		private static void AddMemo(List<string> lines, string marker, SignalItem[] signals)
		{
			if (signals == null)
			{
				return;
			}
			lines.Add(marker);
			lines.Add(signals.Length.ToString());
			foreach (SignalItem signal in signals)
			{
				// A memo is one line of the file; the memo boxes take no line breaks.
				string memo = (signal == null || signal.strMemo == null) ? "" : signal.strMemo;
				lines.Add(memo.Replace("\r", "").Replace("\n", ""));
			}
		}

		// タイマ: enable, up/down, unit, count signal (kind 2, number 4, on/off 1), reset signal
		// (the same) and the reset value in tenths (5).
		private List<string> TimaLines()
		{
			List<string> lines = new List<string>();
			foreach (Common.G_Func_Tima tima in Common.g_Func_Tima)
			{
				Common.G_Func_Tima_CountData count = (tima.Count_Data.Count > 0) ? tima.Count_Data[0] : new Common.G_Func_Tima_CountData();
				Common.G_Func_Tima_ResetData reset = (tima.Reset_Data.Count > 0) ? tima.Reset_Data[0] : new Common.G_Func_Tima_ResetData();

				StringBuilder text = new StringBuilder();
				text.Append(Hex(tima.EneDisa, 1));
				text.Append(Hex(tima.countUPDOWN, 1));
				text.Append(Hex(tima.Unit, 1));
				text.Append(Signal(count.Tag_kind, count.Tag_Num, count.ONOFF_Num));
				text.Append(Signal(reset.Tag_kind, reset.Tag_Num, reset.ONOFF_Num));
				text.Append(Hex(Tenths(reset.Chenge_Num), 5));
				lines.Add(text.ToString());
			}
			return lines;
		}

		// カウンタ (1.3 layout): enable, then 10 characters per input (direction, signal, step 2)
		// from offset 1, then the reset signal and the reset value (5) from offset 41.
		private List<string> CountaLines()
		{
			List<string> lines = new List<string>();
			foreach (Common.G_Func_Counta counta in Common.g_Func_Counta)
			{
				StringBuilder text = new StringBuilder();
				text.Append(Hex(counta.EneDisa, 1));
				foreach (Common.G_Func_Counta_Data indec in counta.INDEC_Data)
				{
					text.Append(Hex(indec.INorDEC, 1));
					text.Append(Signal(indec.Tag_kind, indec.Tag_Num, indec.ONOFF_Num));
					text.Append(Hex(indec.Chenge_Num, 2));
				}
				// The reset entry starts at 41 whatever the number of inputs (Counta_Data = 4 fills it).
				while (text.Length < 41)
				{
					text.Append("0");
				}
				Common.G_Func_Counta_Data res = (counta.RES_Data.Count > 0) ? counta.RES_Data[0] : new Common.G_Func_Counta_Data();
				text.Append(Signal(res.Tag_kind, res.Tag_Num, res.ONOFF_Num));
				text.Append(Hex(res.Chenge_Num, 5));
				lines.Add(text.ToString());
			}
			return lines;
		}

		// 複数選択: enable and AND/OR, the selected IN/OUT/FLAG bits (0Re), then the checked
		// IN/OUT/FLAG bits (the rest of 0Rl).
		private List<string> MultiLines()
		{
			List<string> lines = new List<string>();
			for (int i = 0; i < Common.g_Func_Multi.Count; i++)
			{
				string rl = MainWindow.CheckToCommand_0Rl(i);
				lines.Add(rl.Substring(0, 2) + MainWindow.CheckToCommand_0Re(i) + rl.Substring(2));
			}
			return lines;
		}

		// 自由入力: enable, then the tokens of Send_0XF: signal (kind 2, number 4), V/W for ON/OFF,
		// T/U for AND/OR, Z for a line break, X/Y plus (tag - 9) for brackets, and # at the end.
		// The first "-" (unset) element ends the expression.
		private List<string> FreeLines()
		{
			List<string> lines = new List<string>();
			foreach (Common.G_Func_Free free in Common.g_Func_Free)
			{
				StringBuilder text = new StringBuilder();
				text.Append(Hex(free.EneDisa, 1));
				foreach (Common.G_Func_Free_Data btn in free.Btn)
				{
					if (btn.Name == "-")
					{
						break;
					}
					switch (btn.Tag)
					{
						case 0:
							text.Append(Hex(btn.Tag_kind, 2));
							text.Append(Hex(btn.Tag_Num, 4));
							break;
						case 1:
							text.Append((btn.ONOFF == 1) ? "V" : "W");
							break;
						case 2:
							text.Append((btn.ANDOR == 1) ? "T" : "U");
							break;
						case 3:
							text.Append("Z");
							break;
						default:
							text.Append((btn.Name == "(") ? "X" : "Y");
							text.Append(Hex(btn.Tag - 9, 2));
							break;
					}
				}
				text.Append("#");
				lines.Add(text.ToString());
			}
			return lines;
		}

		// シリアル機器: line 0 is the link (0DC fields: device, speed, data bits, parity, stop
		// bits, line end, timeout in tenths, error text 10, device type, other flag, then maker,
		// kind and model separated by tabs); line 1 is mode, timeout, end-code flag and end code.
		private List<string> SerialMachineLines()
		{
			Common.G_Func_Serial_Set set = Common.g_Func_Serial_Set;
			StringBuilder text = new StringBuilder();
			text.Append(Hex(set.Machine_index, 2));
			text.Append(Hex(set.Speed_index, 2));
			text.Append(Hex(set.DataBit_index, 1));
			text.Append(Hex(set.ParityCheck_index, 1));
			text.Append(Hex(set.StopBit_index, 1));
			text.Append(Hex(set.CRLF_index, 1));
			text.Append(Hex(set.TimeOut_sec * 10, 4));
			text.Append(Fixed(set.Err_ini, 10));
			text.Append(Hex(set.Machine_type, 1));
			text.Append(Hex(set.Machine_Other, 1));
			text.Append(NoTab(set.MechaData.Maker) + "\t" + NoTab(set.MechaData.Kind) + "\t" + NoTab(set.MechaData.Model));

			StringBuilder text2 = new StringBuilder();
			text2.Append(Hex(set.Mode_index, 1));
			text2.Append(Hex((long)set.Serial_Timeout, 4));
			text2.Append(Hex(set.EndCode_Ene, 1));
			text2.Append(Fixed(MainWindow.ASCII_Chenge2(set.EndCode), 10));

			return new List<string>() { text.ToString(), text2.ToString() };
		}

		// シリアル通信: one 109-character line per channel (see the offsets in ReadFileHex).
		private List<string> SerialLines()
		{
			List<string> lines = new List<string>();
			foreach (Common.G_Func_Serial serial in Common.g_Func_Serial)
			{
				StringBuilder text = new StringBuilder();
				text.Append(Hex(serial.EneDisa, 1));
				text.Append(Hex(serial.Send_Signal_Tag_kind, 2));
				text.Append(Hex(serial.Send_Signal_Tag_Num, 4));
				text.Append(Fixed(MainWindow.ASCII_Chenge2(serial.Send_Command_Data), 50));
				text.Append(Hex(serial.Clip_Ene, 1));
				// Offsets 58-63 are the older short fields; the 1.2 fields below replace them on reading.
				text.Append(Hex(serial.Clip_Start & 0xFF, 2));
				text.Append(Hex(serial.Clip_End & 0xFF, 2));
				text.Append(Hex(serial.RecNum & 0xFF, 2));
				text.Append(Hex(serial.RecBaseData, 1));
				text.Append(Signal(serial.ClearData_Data.Tag_Kind, serial.ClearData_Data.Tag_Num, serial.ClearData_Data.ONOFF_Num));
				text.Append(Hex(serial.Cut_Start_How, 1));
				text.Append(Hex(serial.Clip_Start, 4));
				text.Append(Fixed(MainWindow.ASCII_Chenge2(serial.CountText), 10));
				text.Append(Hex(serial.CountIndex, 2));
				text.Append(Hex(serial.Cut_End_How, 1));
				text.Append(Hex(serial.Clip_End, 4));
				text.Append(Fixed(MainWindow.ASCII_Chenge2(serial.EndChar), 10));
				text.Append(Hex(serial.RecNum, 4));
				text.Append(Hex(serial.Count_After, 1));
				lines.Add(text.ToString());
			}
			return lines;
		}

		// バーコード: line 0 holds the barcode-text clear signal from offset 1 (offset 0 is not
		// read); then one 55-character record per match entry as Send_0EA builds it: the rule,
		// a 50-character body and the output index.
		private List<string> BarcodeLines()
		{
			List<string> lines = new List<string>();
			Common.G_Func_Barcode bar = Common.g_Func_Barcode;
			lines.Add("0" + Signal(bar.ClearData_BarcodeText.Tag_Kind, bar.ClearData_BarcodeText.Tag_Num, bar.ClearData_BarcodeText.ONOFF_Num));

			foreach (Common.G_Func_Barcode_Data d in bar.Data)
			{
				StringBuilder text = new StringBuilder();
				text.Append(Hex(d.Regex_Check, 1));
				string body = "";
				switch (d.Regex_Check)
				{
					case 0:
					case 1:
					case 4:
					case 5:
						body = BarcodeText(d, 50);
						break;
					case 2:
						body = Hex(DecimalText(d.Barcode_Data2), 2);
						break;
					case 3:
						body = Hex(DecimalText(d.Barcode_Data2), 2) + BarcodeText(d, 48);
						break;
					case 6:
						body = Hex(DecimalText(d.Barcode_Data2), 2) + Hex(DecimalText(d.Barcode_Data2_2), 2) + BarcodeChecks(d);
						break;
					case 7:
						body = Hex(DecimalText(d.Barcode_Data2), 2) + BarcodeChecks(d);
						break;
				}
				text.Append(Fixed(body, 50));
				text.Append(Hex(d.Barcode_Data4_index, 4));
				lines.Add(text.ToString());
			}
			return lines;
		}

		// The text of a match entry, or the marker of its TP / Ether / master source and the
		// source number, NUL-padded to the field width.
		private static string BarcodeText(Common.G_Func_Barcode_Data d, int width)
		{
			int tp = d.Barcode_Data2_TPindex;
			if (tp >= 1 && tp <= 32)
			{
				return Fixed(Common.TPBarcode_Check + Hex(tp, 2), width);
			}
			else if (tp >= 33 && tp < 43)
			{
				return Fixed(Common.EtherBarcode_Check + Hex(tp - 32, 2), width);
			}
			else if (tp >= 43)
			{
				return Fixed(Common.BarcodeMaster_Check + Hex(tp - 42, 2), width);
			}
			return Fixed(d.Barcode_Data, width);
		}

		private static string BarcodeChecks(Common.G_Func_Barcode_Data d)
		{
			return (d.Barcode_Data3_Check1 ? "1" : "0") + (d.Barcode_Data3_Check2 ? "1" : "0")
				+ (d.Barcode_Data3_Check3 ? "1" : "0") + (d.Barcode_Data3_Check4 ? "1" : "0");
		}

		// バーコードその他 (1.3 layout): timeout; the scan-value clear signal of each cut entry;
		// the barcode-text and write-value clear signals; the ten write signals; collation code,
		// end code and 34 characters per cut entry; one scan kind per write signal; two digits of
		// serial number per write signal.
		private List<string> BarcodeOtherLines()
		{
			List<string> lines = new List<string>();
			Common.G_Func_Barcode bar = Common.g_Func_Barcode;

			lines.Add(bar.Barcode_Timeout.ToString());

			StringBuilder text = new StringBuilder();
			foreach (Common.G_Func_Barcode_CutData cut in bar.CutDatas)
			{
				text.Append(Signal(cut.ClearData_ScanValue.Tag_Kind, cut.ClearData_ScanValue.Tag_Num, cut.ClearData_ScanValue.ONOFF_Num));
			}
			lines.Add(text.ToString());

			lines.Add(Signal(bar.ClearData_BarcodeText.Tag_Kind, bar.ClearData_BarcodeText.Tag_Num, bar.ClearData_BarcodeText.ONOFF_Num));
			lines.Add(Signal(bar.ClearData_WriteValue.Tag_Kind, bar.ClearData_WriteValue.Tag_Num, bar.ClearData_WriteValue.ONOFF_Num));

			// ReadFileHex reads exactly ten write-signal lines.
			for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
			{
				Common.G_Func_Barcode_ClearData w = (i < bar.Write.Count) ? bar.Write[i] : new Common.G_Func_Barcode_ClearData();
				lines.Add(Signal(w.Tag_Kind, w.Tag_Num, w.ONOFF_Num));
			}

			text.Clear();
			text.Append(Hex(bar.KaigouCode, 1));
			text.Append(Fixed(MainWindow.ASCII_Chenge2(bar.EndCode), 10));
			foreach (Common.G_Func_Barcode_CutData cut in bar.CutDatas)
			{
				text.Append(Hex(cut.IsCut_Ene, 1));
				text.Append(Hex(cut.Cut_Start_How, 1));
				text.Append(Hex(cut.ReadPosi, 4));
				text.Append(Fixed(MainWindow.ASCII_Chenge2(cut.CountText), 10));
				text.Append(Hex(cut.CountIndex, 2));
				text.Append(Hex(cut.Cut_End_How, 1));
				text.Append(Hex(cut.ReadLength, 4));
				text.Append(Fixed(MainWindow.ASCII_Chenge2(cut.EndChar), 10));
				text.Append(Hex(cut.Count_After, 1));
			}
			lines.Add(text.ToString());

			text.Clear();
			foreach (Common.G_Func_Barcode_ClearData w in bar.Write)
			{
				text.Append(Hex(w.KindScan, 1));
			}
			lines.Add(text.ToString());

			text.Clear();
			foreach (Common.G_Func_Barcode_ClearData w in bar.Write)
			{
				text.Append(Hex(w.SerialNum, 2));
			}
			lines.Add(text.ToString());
			return lines;
		}

		// INIT, ONOFF繰返し, ハードタイマ: times in tenths, four hex digits as Send_0LA sends them.
		private List<string> InitLines()
		{
			return new List<string>() { Hex(Convert.ToInt32(Common.g_Func_INIT.Data * 10), 4) };
		}

		private List<string> OnOffRoopLines()
		{
			Common.G_Func_ONOFFroop roop = Common.g_Func_ONOFFroop;
			return new List<string>()
			{
				Hex(Convert.ToInt32(roop.Data1.ON_Time * 10), 4) + Hex(Convert.ToInt32(roop.Data1.OFF_Time * 10), 4),
				Hex(Convert.ToInt32(roop.Data2.ON_Time * 10), 4) + Hex(Convert.ToInt32(roop.Data2.OFF_Time * 10), 4),
				Hex(Convert.ToInt32(roop.Data3.ON_Time * 10), 4) + Hex(Convert.ToInt32(roop.Data3.OFF_Time * 10), 4),
			};
		}

		private List<string> HardTimaLines()
		{
			return new List<string>()
			{
				Hex(Convert.ToInt32(Common.g_Func_Hardtima.T1_Data * 10), 4),
				Hex(Convert.ToInt32(Common.g_Func_Hardtima.T2_Data * 10), 4),
			};
		}

		// 時刻: enable, type, year (2 decimal digits after 2000), month, day, hour, minute
		// (decimal), every-hour flag, nth week and weekday, the weekday bits (bit 0 Sunday) and
		// the ON time.
		private List<string> ClockLines()
		{
			List<string> lines = new List<string>();
			foreach (Common.G_Func_Clock clock in Common.g_Func_Clock)
			{
				StringBuilder text = new StringBuilder();
				text.Append(Hex(clock.EneDisa, 1));
				text.Append(Hex(clock.Type, 1));
				text.Append(Dec(clock.Calender_Data.Year - 2000, 2));
				text.Append(Dec(clock.Calender_Data.Month, 2));
				text.Append(Dec(clock.Calender_Data.Day, 2));
				text.Append(Dec(clock.HourMin_Data.Hour, 2));
				text.Append(Dec(clock.HourMin_Data.Min, 2));
				text.Append(Hex(clock.MyHour, 1));
				text.Append(Hex(clock.Xweek_Data.num, 1));
				text.Append(Hex(clock.Xweek_Data.week, 1));
				int week = 0;
				if (clock.EveryWeek_Data.Sunday != 0) week |= 0x01;
				if (clock.EveryWeek_Data.Manday != 0) week |= 0x02;
				if (clock.EveryWeek_Data.Thuseday != 0) week |= 0x04;
				if (clock.EveryWeek_Data.Widonisday != 0) week |= 0x08;
				if (clock.EveryWeek_Data.Thurseday != 0) week |= 0x10;
				if (clock.EveryWeek_Data.Friday != 0) week |= 0x20;
				if (clock.EveryWeek_Data.Satadenisday != 0) week |= 0x40;
				text.Append(Hex(week, 2));
				text.Append(Hex(clock.ONaccept, 4));
				lines.Add(text.ToString());
			}
			return lines;
		}

		// LOG条件: the 0IA text of Send_0IA without its prefix: slot "00", enable, the two
		// conditions with their connector, and the log byte setting.
		private List<string> LogTriggerLines(CommonData data)
		{
			ProgramData program = data.logOutProgram;
			StringBuilder text = new StringBuilder();
			text.Append(0.ToString("X2"));
			text.Append(Convert.ToInt32(program.Enable).ToString("X1"));
			text.Append(CommandConvert_Write.ONCommand_Log(program, data.ValueItemSymbol));
			text.Append(Hex(data.LogParaData.Byte, 4));
			return new List<string>() { text.ToString() };
		}

		// LOG保存項目: line 0 is the 0IC text of Send_0IC without its prefix (the log selection
		// bits); then one line per free-text block as Send_0IE writes each entry: '0', condition
		// signal, and the 16-character text (text blocks) or the memo signal (memo blocks).
		private List<string> LogSaveLines(CommonData data)
		{
			List<string> lines = new List<string>();
			LogOutSettingData t = data.logOutSettingData;
			CtrlUsbDevice usb = Common.ctrlUsbDevice;

			StringBuilder text = new StringBuilder();
			text.Append(0.ToString("X2"));
			text.Append(usb.LogOutCheckedCommand(t.signalIN));
			text.Append(usb.LogOutCheckedCommand(t.signalOUT));
			text.Append(usb.LogOutCheckedCommand(t.signalFLAG));
			text.Append(usb.LogOutCheckedCommand(t.signalMulti));
			text.Append(usb.LogOutCheckedCommand(t.signalFREE));
			text.Append(usb.LogOutCheckedCommand(t.signalTP));
			text.Append(usb.LogOutCheckedCommand(t.signalETHER));
			text.Append(usb.LogOutCheckedCommand(t.signalTIMER));
			text.Append(usb.LogOutCheckedCommand(t.signalCOUNTER));
			text.Append(usb.LogOutCheckedCommand(t.signalSERIAL));
			// The serial block is padded as though it held 256 entries.
			for (int i = 0; i < ((256 - Common.Serial_NUM) / 4) - 1; i++)
			{
				text.Append("0");
			}
			text.Append(Convert.ToInt32(t.signalFREETEXT[0].Selected).ToString("X1"));
			text.Append(usb.LogOutCheckedCommand(t.signalBARCODE));
			string barcodeText = usb.LogOutCheckedCommand(t.signalBARCODETEXT);
			text.Append(barcodeText.PadRight(64, '0'));
			lines.Add(text.ToString());

			for (int i = 0; i < data.logFreeTextSettingData.set_1block.Count; i++)
			{
				LogFreeTextBlock block = data.logFreeTextSettingData.set_1block[i];
				text.Clear();
				text.Append("0");
				text.Append(Signal(block.signal_joken.Tag_Kind, block.signal_joken.Tag_Num, block.signal_joken.ONOFF_Num));
				if (i < CommonData.FREETEXT_PRO_NUM)
				{
					text.Append(Fixed(block.text_out, 16));
				}
				else
				{
					text.Append(Hex(block.signal_memo.Tag_Kind, 2));
					text.Append(Hex(block.signal_memo.Tag_Num, 3));
				}
				lines.Add(text.ToString());
			}
			return lines;
		}

		// パラメータ: line 0 the network settings (DHCP auto/manual flags, addresses and port in
		// decimal, MAC text, controller name 20, timeout flag, minutes and seconds, project name
		// 50); line 1 is not read by ReadFileHex and holds a single "0"; line 2 the five cycle
		// times in hundredths; line 3 the barcode keyboard layout; line 4 the IP restriction.
		private List<string> ParameterLines(CommonData data)
		{
			EtherData ether = data.etherData;
			StringBuilder text = new StringBuilder();
			text.Append(ether.DHCPAuto ? "1" : "0");
			text.Append(ether.DHCPManual ? "1" : "0");
			text.Append(Dec(ether.IpAdress1, 3)).Append(Dec(ether.IpAdress2, 3)).Append(Dec(ether.IpAdress3, 3)).Append(Dec(ether.IpAdress4, 3));
			text.Append(Dec(ether.SubnetMask1, 3)).Append(Dec(ether.SubnetMask2, 3)).Append(Dec(ether.SubnetMask3, 3)).Append(Dec(ether.SubnetMask4, 3));
			text.Append(Dec(ether.DefaultGateway1, 3)).Append(Dec(ether.DefaultGateway2, 3)).Append(Dec(ether.DefaultGateway3, 3)).Append(Dec(ether.DefaultGateway4, 3));
			text.Append(Dec(ether.Port, 5));
			text.Append(Mac(ether.MACAddress1)).Append(Mac(ether.MACAddress2)).Append(Mac(ether.MACAddress3));
			text.Append(Mac(ether.MACAddress4)).Append(Mac(ether.MACAddress5)).Append(Mac(ether.MACAddress6));
			text.Append(Fixed(ether.ControllerName, 20));
			text.Append((ether.Timeout == "1") ? "1" : "0");
			text.Append("0");
			text.Append(Dec(ether.Timeout_Min, 2));
			text.Append(Dec(ether.Timeout_Sec, 2));
			text.Append(Fixed(ether.ProjectName, 50));

			CycleData cycle = data.cycleData;
			string cycleLine = Hex(Hundredths(cycle.Timer), 3) + Hex(Hundredths(cycle.Counter), 3) + Hex(Hundredths(cycle.Serial), 3)
				+ Hex(Hundredths(cycle.Barcode), 3) + Hex(Hundredths(cycle.SD), 3);

			StringBuilder ip = new StringBuilder();
			ip.Append(Dec(ether.IpLimit_Ene, 1));
			ip.Append(Dec(ether.IpLimit_Mode, 1));
			foreach (IpAddressData limit in ether.IpLimit)
			{
				ip.Append(Dec(limit.Ip1, 3)).Append(Dec(limit.Ip2, 3)).Append(Dec(limit.Ip3, 3)).Append(Dec(limit.Ip4, 3));
			}
			foreach (IpAddressData scope in ether.IpScope)
			{
				ip.Append(Dec(scope.Ip1, 3)).Append(Dec(scope.Ip2, 3)).Append(Dec(scope.Ip3, 3)).Append(Dec(scope.Ip4, 3));
			}

			return new List<string>()
			{
				text.ToString(),
				"0",
				cycleLine,
				Hex(data.barcodeData.Keybord_Layout, 1),
				ip.ToString(),
			};
		}

		#endregion

		#region 変換

		// A signal reference: kind (2), number (4) and on/off (1) in hex.
		private static string Signal(int kind, int num, int onoff)
		{
			return Hex(kind, 2) + Hex(num, 4) + Hex(onoff, 1);
		}

		// Fixed-width upper-case hex. A value outside the width is held at its nearest end, so
		// every later field keeps its offset.
		private static string Hex(long value, int width)
		{
			long max = (1L << (4 * width)) - 1;
			if (value < 0) value = 0;
			if (value > max) value = max;
			return value.ToString("X" + width.ToString());
		}

		// Fixed-width decimal, held within the width like Hex.
		private static string Dec(long value, int width)
		{
			long max = (long)Math.Pow(10, width) - 1;
			if (value < 0) value = 0;
			if (value > max) value = max;
			return value.ToString("D" + width.ToString());
		}

		// Times held in tenths (the reader divides by 10).
		private static long Tenths(double value)
		{
			return (long)Math.Round(value * 10, MidpointRounding.AwayFromZero);
		}

		private static long Hundredths(double value)
		{
			return (long)Math.Round(value * 100, MidpointRounding.AwayFromZero);
		}

		// A number kept as decimal text (Barcode_Data2); text that is no number gives 0.
		private static long DecimalText(string str)
		{
			long value;
			if (long.TryParse(str, out value))
			{
				return value;
			}
			return 0;
		}

		// Text cut or NUL-padded to the width; the reader drops the NULs.
		private static string Fixed(string str, int width)
		{
			if (str == null)
			{
				str = "";
			}
			if (str.Length > width)
			{
				str = str.Substring(0, width);
			}
			return str.PadRight(width, '\0');
		}

		private static string Mac(string str)
		{
			if (str == null)
			{
				str = "";
			}
			str = str.PadLeft(2, '0');
			return str.Substring(str.Length - 2, 2);
		}

		private static string NoTab(string str)
		{
			return (str == null) ? "" : str.Replace("\t", "");
		}

		#endregion
	}

}
