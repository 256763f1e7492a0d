/*
 * Turns the current program settings into text and passes each piece to the matching method on
 * undo_Redo_Data_Check, and manages the fixed-length undo_redo_Data list.
 * undo_redo_Check_ProgramSave drives the capture. It reads shared state in m_CommonData and the
 * static Common fields, and calls the private *_Cond / *_CR builders. Those builders pack numbers
 * as fixed-width upper-case hex and pad free text with '\0', so each field is found by its
 * position. Multi_CommandChange must run before the multi lists are read, because it rebuilds
 * Common.g_0Rl_List and Common.g_0Re_List in place from Common.g_Func_Multi.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.IO.Ports;

namespace WelvaVia
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Sends every group of settings to undo_Redo_Data_Check in a fixed order: I/O data, names,
		/// memos, function settings, Ethernet, clock, cycle, keyboard, IP limit, then log. It reads
		/// only shared static state and returns nothing.
		/// </summary>
		private static void undo_redo_Check_ProgramSave()
		{
			// The timing covers the whole capture, including a run cut short by an exception,
			// because the stopwatch is stopped after the try/catch.
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();

			// An exception from any builder or Edit call ends the capture at that point. Its
			// message goes to the console, and no later edits are made in this call.
			try
			{
				// Outputs use indices 0 to OUT_NUM-1. Flags follow in the same index range, so
				// flag j is passed as j + OUT_NUM. For example, if OUT_NUM were 16, flag 0 would
				// be sent as index 16.
				for (int i = 0; i < Common.OUT_NUM; i++)
				{
					undo_Redo_Data_Check.inputbox_DataEdit(i, m_CommonData.programOutData[i]);
				}

				for (int j = 0; j < Common.FLG_NUM; j++)
				{
					undo_Redo_Data_Check.inputbox_DataEdit(j + Common.OUT_NUM, m_CommonData.programFlgData[j]);
				}

				// The file name comes from Common, while the project name comes from the Ethernet
				// settings in m_CommonData.
				undo_Redo_Data_Check.FilenameEdit(Common.g_FileName);
				undo_Redo_Data_Check.PRJnameEdit(m_CommonData.etherData.ProjectName);
				
				// Each memo group has its own Edit method, so indices restart at 0 for every group
				// and are not offset as the program data above is.
				for (int i = 0; i < Common.IN_NUM; i++)
				{
					undo_Redo_Data_Check.INmemoEdit(i, m_CommonData.signalIN[i].strMemo);
				}

				for (int i = 0; i < Common.OUT_NUM; i++)
				{
					undo_Redo_Data_Check.OUTmemoEdit(i, m_CommonData.signalOUT[i].strMemo);
				}

				for (int i = 0; i < Common.FLG_NUM; i++)
				{
					undo_Redo_Data_Check.FLAGmemoEdit(i, m_CommonData.signalFLAG[i].strMemo);
				}

				for (int i = 0; i < Common.Ether_NUM; i++)
				{
					undo_Redo_Data_Check.EthermemoEdit(i, m_CommonData.signalETHER[i].strMemo);
				}

				for (int i = 0; i < Common.TP_NUM; i++)
				{
					undo_Redo_Data_Check.TPmemoEdit(i, m_CommonData.signalTP[i].strMemo);
				}

				for (int i = 0; i < Common.Tima_NUM; i++)
				{
					undo_Redo_Data_Check.TimermemoEdit(i, m_CommonData.signalTIMER[i].strMemo);
				}

				for (int i = 0; i < Common.Counta_NUM; i++)
				{
					undo_Redo_Data_Check.CountermemoEdit(i, m_CommonData.signalCOUNTER[i].strMemo);
				}

				for (int i = 0; i < Common.Serial_NUM; i++)
				{
					undo_Redo_Data_Check.SerialmemoEdit(i, m_CommonData.signalSERIAL[i].strMemo);
				}

				for (int i = 0; i < Common.Free_NUM; i++)
				{
					undo_Redo_Data_Check.FreememoEdit(i, m_CommonData.signalFREE[i].strMemo);
				}

				for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
				{
					undo_Redo_Data_Check.JikokurmemoEdit(i, m_CommonData.signalJIKOKU[i].strMemo);
				}

				for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
				{
					undo_Redo_Data_Check.TPJikokurmemoEdit(i, m_CommonData.signalTPJIKOKU[i].strMemo);
				}

				//マルチデータの編集
				for (int i = 0; i < Common.Multi_NUM; i++)
				{
					undo_Redo_Data_Check.multiselectmemoEdit(i, m_CommonData.signalMulti[i].strMemo);
				}

				//タイマーI/Oデータの編集
				for (int i_cnt = 0; i_cnt < Common.Tima_NUM; i_cnt++)
				{
					// Each timer is sent with its up/down mode, unit and enable value. Its
					// count/reset condition is packed as text by TimaCond_CR.
					undo_Redo_Data_Check.TimaEdit(i_cnt, Common.g_Func_Tima[i_cnt].countUPDOWN, Common.g_Func_Tima[i_cnt].Unit, Common.g_Func_Tima[i_cnt].EneDisa, TimaCond_CR(Common.g_Func_Tima[i_cnt]));
				}
				// カウンタI/Oデータの編集
				for (int i_cnt = 0; i_cnt < Common.Counta_NUM; i_cnt++)
				{
					// Only the condition text and the enable value are sent for each counter.
					// CountaCond_CR builds the text from the counter's inc/dec entries and its
					// reset entry.
					undo_Redo_Data_Check.CountaEdit(i_cnt, CountaCond_CR(Common.g_Func_Counta[i_cnt]), Common.g_Func_Counta[i_cnt].EneDisa);
				}
				//シリアル機種選択データ
				undo_Redo_Data_Check.SerialMechaEdit(SerialMecha_Cond());

				//シリアルI/Oデータの編集
				for (int i_cnt = 0; i_cnt < CommonData.SERIAL_NUM; i_cnt++)
				{
					// Serial_Cond already returns a string, so the cast does not change the value.
					undo_Redo_Data_Check.SerialEdit(i_cnt, (string)Serial_Cond(i_cnt));
				}
				//時刻I/Oデータの編集
				for (int i_cnt = 0; i_cnt < CommonData.JIKOKU_NUM; i_cnt++)
				{
					// Each clock entry is packed by Jikoku_Cond into enable/type digits, date,
					// time, weekday mask and accept value.
					undo_Redo_Data_Check.JikokuEdit(i_cnt, Jikoku_Cond(i_cnt));
				}
				//バーコードI/Oデータの編集
				undo_Redo_Data_Check.BarocdeEdit(Barcode_Cond());
				//バーコードCheckI/Oデータの編集
				for (int i_cnt = 0; i_cnt < CommonData.BARCODE_NUM; i_cnt++)
				{
					undo_Redo_Data_Check.Barocde_CheckEdit(i_cnt, Barcode_CheckData_Cond(i_cnt));
				}
				//フリーI/Oデータの編集
				for (int i_cnt = 0; i_cnt < CommonData.FREE_NUM; i_cnt++)
				{
					undo_Redo_Data_Check.FreeEdit(i_cnt, Free_Cond(i_cnt));
				}
				//マルチI/Oデータの編集
				MainWindow.Multi_CommandChange();
				// Multi_CommandChange runs just before this loop so that g_0Rl_List and g_0Re_List
				// reflect the current g_Func_Multi. Select pairs each list entry with its
				// position, so entry n is sent with index n.
				foreach (var targetVal in Common.g_0Rl_List.Select((value, index) => new { value, index }))
				{
					undo_Redo_Data_Check.multiselectEdit(targetVal.index, targetVal.value);
				}
				// Same pairing as above for the second multi list, which is sent through the
				// ON/OFF variant of the edit.
				foreach (var targetVal in Common.g_0Re_List.Select((value, index) => new { value, index }))
				{
					undo_Redo_Data_Check.onoff_multiselectEdit(targetVal.index, targetVal.value);
				}

				// hardtimer用データの編集
				undo_Redo_Data_Check.dHardTimer1Edit(Common.g_Func_Hardtima.T1_Data.ToString());
				undo_Redo_Data_Check.dHardTimer2Edit(Common.g_Func_Hardtima.T2_Data.ToString());
				//フラッシュ用データの編集
				undo_Redo_Data_Check.dFlashInterval1Edit(Common.g_Func_ONOFFroop.Data1.ON_Time.ToString());
				undo_Redo_Data_Check.dFlashOnTime1Edit(Common.g_Func_ONOFFroop.Data1.OFF_Time.ToString());
				undo_Redo_Data_Check.dFlashInterval2Edit(Common.g_Func_ONOFFroop.Data2.ON_Time.ToString());
				undo_Redo_Data_Check.dFlashOnTime2Edit(Common.g_Func_ONOFFroop.Data2.OFF_Time.ToString());
				undo_Redo_Data_Check.dFlashInterval3Edit(Common.g_Func_ONOFFroop.Data3.ON_Time.ToString());
				undo_Redo_Data_Check.dFlashOnTime3Edit(Common.g_Func_ONOFFroop.Data3.OFF_Time.ToString());
				//初期化用データの編集
				undo_Redo_Data_Check.INITdit(Common.g_Func_INIT.Data.ToString());



				//ｲｰｻﾈｯﾄ [IP] の編集
				{
					// The four IP octets are sent as decimal strings in the order 1 to 4. Each
					// block has its own braces so that the name ar can be declared again in the
					// next block.
					string[] ar = new string[4];
					ar[0] = m_CommonData.etherData.IpAdress1.ToString();
					ar[1] = m_CommonData.etherData.IpAdress2.ToString();
					ar[2] = m_CommonData.etherData.IpAdress3.ToString();
					ar[3] = m_CommonData.etherData.IpAdress4.ToString();
					undo_Redo_Data_Check.IPEdit(ar);
				}
				//ｲｰｻﾈｯﾄ [サブネットマスク] の編集
				{
					string[] ar = new string[4];
					ar[0] = m_CommonData.etherData.SubnetMask1.ToString();
					ar[1] = m_CommonData.etherData.SubnetMask2.ToString();
					ar[2] = m_CommonData.etherData.SubnetMask3.ToString();
					ar[3] = m_CommonData.etherData.SubnetMask4.ToString();
					undo_Redo_Data_Check.SubnetEdit(ar);
				}
				//ｲｰｻﾈｯﾄ [デフォルトゲートウェイ] の編集
				{
					string[] ar = new string[4];
					ar[0] = m_CommonData.etherData.DefaultGateway1.ToString();
					ar[1] = m_CommonData.etherData.DefaultGateway2.ToString();
					ar[2] = m_CommonData.etherData.DefaultGateway3.ToString();
					ar[3] = m_CommonData.etherData.DefaultGateway4.ToString();
					undo_Redo_Data_Check.DefaultGatewayEdit(ar);
				}
				//ｲｰｻﾈｯﾄ [ﾎﾟｰﾄ番号] の編集
				undo_Redo_Data_Check.PortEdit(m_CommonData.etherData.Port.ToString());
				//ｲｰｻﾈｯﾄ [DHCP#ＯＮ/ＯＦＦ] の編集
				undo_Redo_Data_Check.DHCPEdit(Convert.ToInt32(m_CommonData.etherData.DHCP));
				//ｲｰｻﾈｯﾄ [Timeout ONOFF] の編集
				undo_Redo_Data_Check.TimeOutONOFFEdit(Convert.ToInt32(m_CommonData.etherData.TimeoutOn));
				//ｲｰｻﾈｯﾄ [Timeout Sec] の編集
				undo_Redo_Data_Check.TimeOutSecEdit(m_CommonData.etherData.Timeout_Sec.ToString());
				//ｲｰｻﾈｯﾄ [Timeout Min] の編集
				undo_Redo_Data_Check.TimeOutMinEdit(m_CommonData.etherData.Timeout_Min.ToString());
				//ｲｰｻﾈｯﾄ [ﾌﾟﾛｸﾞﾗﾏ名] の編集
				undo_Redo_Data_Check.CTnameEdit(m_CommonData.etherData.ControllerName);
				//ｲｰｻﾈｯﾄ [Mac adress] の編集
				{
					// The MAC address is sent as six decimal strings, one per part, in the order 1
					// to 6.
					string[] ar = new string[6];
					ar[0] = m_CommonData.etherData.MACAddress1.ToString();
					ar[1] = m_CommonData.etherData.MACAddress2.ToString();
					ar[2] = m_CommonData.etherData.MACAddress3.ToString();
					ar[3] = m_CommonData.etherData.MACAddress4.ToString();
					ar[4] = m_CommonData.etherData.MACAddress5.ToString();
					ar[5] = m_CommonData.etherData.MACAddress6.ToString();
					undo_Redo_Data_Check.MACAdressEdit(ar);
				}
				//CLOCK Timeの編集
				undo_Redo_Data_Check.CTTimeEdit(Convert.ToInt32(m_CommonData.ctData.Auto).ToString() + Convert.ToInt32(m_CommonData.ctData.Manual).ToString() + m_CommonData.ctData.Year.PadLeft(4, '0')
																+ m_CommonData.ctData.Month.PadLeft(2, '0') + m_CommonData.ctData.Day.PadLeft(2, '0') + m_CommonData.ctData.Hour.PadLeft(2, '0') + m_CommonData.ctData.Minutes.PadLeft(2, '0')
																+ m_CommonData.ctData.Seconds.PadLeft(2, '0') + m_CommonData.ctData.Correction_Value.PadLeft(4, '0') + m_CommonData.ctData.Correction_Mode.ToString());
				//サイクルタイムコマンドの作成
				undo_Redo_Data_Check.CycleEdit(((int)(m_CommonData.cycleData.Timer * 100)).ToString("X3")
				+ ((int)(m_CommonData.cycleData.Counter * 100)).ToString("X3")
				+ ((int)(m_CommonData.cycleData.Serial	* 100)).ToString("X3")
				+ ((int)(m_CommonData.cycleData.Barcode	* 100)).ToString("X3")
				+ ((int)(m_CommonData.cycleData.SD		* 100)).ToString("X3"));
				//アスキーキーボードレイアウトの情報
				undo_Redo_Data_Check.KeybordLayoutEdit(m_CommonData.barcodeData.Keybord_Layout);
				//IP制限の編集
				var ipLimitText = "";
				// The IP limit text is the fixed prefix, then the enable value and the mode as one
				// hex digit each, then the address entries. The two single-digit fields rely on
				// each value staying within 0 to 15.
				ipLimitText = "0FD" + m_CommonData.etherData.IpLimit_Ene.ToString("X1") + m_CommonData.etherData.IpLimit_Mode.ToString("X1");
				// Each IpLimit entry adds eight hex characters, two per octet. For example, octets
				// 1, 2, 3 and 4 give "01020304". An empty list adds nothing.
				for (int i = 0; i < m_CommonData.etherData.IpLimit.Count; i++)
				{
					ipLimitText += m_CommonData.etherData.IpLimit[i].Ip1.ToString("X2");
					ipLimitText += m_CommonData.etherData.IpLimit[i].Ip2.ToString("X2");
					ipLimitText += m_CommonData.etherData.IpLimit[i].Ip3.ToString("X2");
					ipLimitText += m_CommonData.etherData.IpLimit[i].Ip4.ToString("X2");
				}
				// Scope entries are appended directly after the limit entries. No count or
				// separator is written, so the boundary between the two lists can be found only by
				// knowing their lengths.
				for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
				{
					ipLimitText += m_CommonData.etherData.IpScope[i].Ip1.ToString("X2");
					ipLimitText += m_CommonData.etherData.IpScope[i].Ip2.ToString("X2");
					ipLimitText += m_CommonData.etherData.IpScope[i].Ip3.ToString("X2");
					ipLimitText += m_CommonData.etherData.IpScope[i].Ip4.ToString("X2");
				}
				undo_Redo_Data_Check.IPLimitEdit(ipLimitText);
				//ログの編集
				undo_Redo_Data_Check.log_DataEdit(m_CommonData.logOutProgram);
				//Logのマルチデータ
				MainWindow.Log_CommandChange();
				//LogのフリーﾃｷｽﾄDATA+ﾒﾓﾘ文
				for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
				{
					// The loop covers both the program free-text blocks and the memory blocks.
					// This Edit takes the data first and the index second, unlike most of the
					// calls above.
					undo_Redo_Data_Check.log_FreeTextEdit(m_CommonData.logFreeTextSettingData.set_1block[i], i);
				}
				//LOGﾌｧｲﾙNoとLAN送信設定の制御記号の編集
				undo_Redo_Data_Check.log_CheckEdit(Common.g_logCheck_List);
				// The log check list is sent as it stands, and the byte setting is sent as decimal
				// text.
				undo_Redo_Data_Check.log_ByteEdit(m_CommonData.LogParaData.Byte.ToString());
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			stopwatch.Stop();

			Console.WriteLine("データの保存時間:" + (stopwatch.ElapsedMilliseconds.ToString() + "ミリ秒"));
		}

		/// <summary>
		/// Packs the first count entry and the first reset entry into 18 characters when each value
		/// fits its width: kind (2), number (4), ON/OFF (1), repeated for reset, then the reset
		/// change value (4). The change value is multiplied by 10 and rounded by Convert.ToInt32,
		/// so 1.5 becomes 15, written "000F". Later elements of Count_Data and Reset_Data are
		/// ignored.
		/// </summary>
		private static string TimaCond_CR(Common.G_Func_Tima g_Func_Tima)
		{
			string Buf;
			Buf = g_Func_Tima.Count_Data[0].Tag_kind.ToString("X2")
				+ g_Func_Tima.Count_Data[0].Tag_Num.ToString("X4")
				+ g_Func_Tima.Count_Data[0].ONOFF_Num.ToString("X1")
				+ g_Func_Tima.Reset_Data[0].Tag_kind.ToString("X2")
				+ g_Func_Tima.Reset_Data[0].Tag_Num.ToString("X4")
				+ g_Func_Tima.Reset_Data[0].ONOFF_Num.ToString("X1")
				+ (Convert.ToInt32(g_Func_Tima.Reset_Data[0].Chenge_Num * 10)).ToString("X4");
			return Buf;
		}

		/// <summary>
		/// Each inc/dec entry adds 10 characters: direction (1), kind (2), number (4), ON/OFF (1)
		/// and change value (2). The first reset entry then adds 11 more characters. With three
		/// entries the result is 41 characters, and with an empty INDEC_Data list it is only the 11
		/// reset characters.
		/// </summary>
		private static string CountaCond_CR(Common.G_Func_Counta g_Func_Counta)
		{
			string Buf = "";
			//Countのｲﾝｸﾘﾒﾝﾄ、ﾃﾞｸﾘﾒﾝﾄ先のCRの作成
			for (int i_num = 0; i_num < g_Func_Counta.INDEC_Data.Count; i_num++)
			{
				Buf += g_Func_Counta.INDEC_Data[i_num].INorDEC.ToString("X1")
					+ g_Func_Counta.INDEC_Data[i_num].Tag_kind.ToString("X2")
					+ g_Func_Counta.INDEC_Data[i_num].Tag_Num.ToString("X4")
					+ g_Func_Counta.INDEC_Data[i_num].ONOFF_Num.ToString("X1")
					+ g_Func_Counta.INDEC_Data[i_num].Chenge_Num.ToString("X2");
			}
			//Countのﾘｾｯﾄ情報のCRの作成
			Buf += g_Func_Counta.RES_Data[0].Tag_kind.ToString("X2")
				+ g_Func_Counta.RES_Data[0].Tag_Num.ToString("X4")
				+ g_Func_Counta.RES_Data[0].ONOFF_Num.ToString("X1")
				+ g_Func_Counta.RES_Data[0].Chenge_Num.ToString("X4");
			return Buf;
		}

		private static string SerialMecha_Cond()
		{
			string Buf;
			// Indices and flags are hex of fixed width. The error text and the end code are padded
			// with '\0' to 10 characters. PadRight only lengthens text, so a longer value is kept
			// whole and moves every field after it.
			Buf = Common.g_Func_Serial_Set.Machine_index.ToString("X2")
			+ Common.g_Func_Serial_Set.Speed_index.ToString("X2")
			+ Common.g_Func_Serial_Set.DataBit_index.ToString("X1")
			+ Common.g_Func_Serial_Set.ParityCheck_index.ToString("X1")
			+ Common.g_Func_Serial_Set.StopBit_index.ToString("X1")
			+ Common.g_Func_Serial_Set.CRLF_index.ToString("X1")
			+ (Common.g_Func_Serial_Set.TimeOut_sec * 10).ToString("X4")
			+ Common.g_Func_Serial_Set.Err_ini.PadRight(10, '\0')
			+ Common.g_Func_Serial_Set.Mode_index.ToString("X1")
			+ ((int)Common.g_Func_Serial_Set.Serial_Timeout).ToString("X4")
			+ Common.g_Func_Serial_Set.EndCode_Ene.ToString("X1")
			+ Common.g_Func_Serial_Set.EndCode.PadRight(10, '\0');
			return Buf;
		}
		private static string Serial_Cond(int i)
		{
			string Buf;

			// Packs one serial entry as fixed-width hex fields and '\0'-padded text fields. The
			// send command is padded to 50 characters, and the count text and end character to 10
			// each, followed by the clear-data tag and the count-after flag.
			Buf = Common.g_Func_Serial[i].EneDisa.ToString("X1")
				+ Common.g_Func_Serial[i].Send_Signal_Tag_kind.ToString("X2")
				+ Common.g_Func_Serial[i].Send_Signal_Tag_Num.ToString("X4")
				+ Common.g_Func_Serial[i].Send_Command_Data.PadRight(50, '\0')
				+ Common.g_Func_Serial[i].Clip_Ene.ToString("X1")
				+ Common.g_Func_Serial[i].Clip_Start.ToString("X4")
				+ Common.g_Func_Serial[i].Clip_End.ToString("X4")
				+ Common.g_Func_Serial[i].RecNum.ToString("X4")
				+ Common.g_Func_Serial[i].RecBaseData.ToString("X1")
				+ Common.g_Func_Serial[i].Cut_Start_How.ToString("X1")
				+ Common.g_Func_Serial[i].Cut_End_How.ToString("X1")
				+ Common.g_Func_Serial[i].CountText.PadRight(10, '\0')
				+ Common.g_Func_Serial[i].CountIndex.ToString("X2")
				+ Common.g_Func_Serial[i].EndChar.PadRight(10, '\0')
				+ Common.g_Func_Serial[i].ClearData_Data.Tag_Kind.ToString("X2")
				+ Common.g_Func_Serial[i].ClearData_Data.Tag_Num.ToString("X4")
				+ Common.g_Func_Serial[i].ClearData_Data.ONOFF_Num.ToString("X1")
				+ Common.g_Func_Serial[i].Count_After.ToString("X1");
			return Buf;
		}
		/// <summary>
		/// Returns an empty string when no barcode settings exist. Otherwise it writes "0", then
		/// the timeout as four hex digits, followed by the sections below.
		/// </summary>
		private static string Barcode_Cond()
		{
			string Buf = "";
			if (Common.g_Func_Barcode != null)
			{
				Buf = "0"
					+ ((int)Common.g_Func_Barcode.Barcode_Timeout).ToString("X4");
				// First pass over CutDatas: only the clear-data tag of each cut (7 characters per
				// cut). The other per-cut fields come in later passes, so the output is grouped by
				// field, not by cut.
				for (int j = 0; j < Common.g_Func_Barcode.CutDatas.Count(); j++)
				{
					Buf += Common.g_Func_Barcode.CutDatas[j].ClearData_ScanValue.Tag_Kind.ToString("X2")
					+ Common.g_Func_Barcode.CutDatas[j].ClearData_ScanValue.Tag_Num.ToString("X4")
					+ Common.g_Func_Barcode.CutDatas[j].ClearData_ScanValue.ONOFF_Num.ToString("X1");
				}
				// Two more clear-data tags of 7 characters each follow: one for the barcode text
				// and one for the write value.
				Buf += Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind.ToString("X2")
				+ Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num.ToString("X4")
				+ Common.g_Func_Barcode.ClearData_BarcodeText.ONOFF_Num.ToString("X1")
				+ Common.g_Func_Barcode.ClearData_WriteValue.Tag_Kind.ToString("X2")
				+ Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num.ToString("X4")
				+ Common.g_Func_Barcode.ClearData_WriteValue.ONOFF_Num.ToString("X1");
				// Each of the BARCODETEXT_NUM write entries adds 10 characters: kind (2), number
				// (4), ON/OFF (1), scan kind (1) and serial number (2).
				for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
				{
					Buf += Common.g_Func_Barcode.Write[i].Tag_Kind.ToString("X2")
					+ Common.g_Func_Barcode.Write[i].Tag_Num.ToString("X4")
					+ Common.g_Func_Barcode.Write[i].ONOFF_Num.ToString("X1")
					+ Common.g_Func_Barcode.Write[i].KindScan.ToString("X1")
					+ Common.g_Func_Barcode.Write[i].SerialNum.ToString("X2");
				}

				Buf += Common.g_Func_Barcode.KaigouCode.ToString("X1")
				+ Common.g_Func_Barcode.EndCode.PadRight(10, '\0');

				// Second pass: the cut settings of each entry, 33 characters per cut when the text
				// fields are no longer than 10.
				for (int j = 0; j < Common.g_Func_Barcode.CutDatas.Count(); j++)
				{
					Buf += Common.g_Func_Barcode.CutDatas[j].IsCut_Ene.ToString("X1")
					+ Common.g_Func_Barcode.CutDatas[j].ReadPosi.ToString("X4")
					+ Common.g_Func_Barcode.CutDatas[j].ReadLength.ToString("X4")
					+ Common.g_Func_Barcode.CutDatas[j].Cut_Start_How.ToString("X1")
					+ Common.g_Func_Barcode.CutDatas[j].Cut_End_How.ToString("X1")
					+ Common.g_Func_Barcode.CutDatas[j].CountText.PadRight(10, '\0')
					+ Common.g_Func_Barcode.CutDatas[j].CountIndex.ToString("X2")
					+ Common.g_Func_Barcode.CutDatas[j].EndChar.PadRight(10, '\0');
				}
				// Third pass: one count-after digit per cut, appended at the very end.
				for (int j = 0; j < Common.g_Func_Barcode.CutDatas.Count(); j++)
				{
					Buf += Common.g_Func_Barcode.CutDatas[j].Count_After.ToString("X1");
				}
			}
			return Buf;
		}
		/// <summary>
		/// Turns a free-condition button list into a token string. It starts with the enable digit,
		/// then adds one token per button, and ends with "#". For example, enable 1, a tag-0 button
		/// with kind 1 and number 5, then a last button with Tag 1 and ONOFF 1 give "1010005V#". An
		/// empty Btn list returns only the enable digit, with no "#".
		/// </summary>
		private static string Free_Cond(int i)
		{
			string Buf = "";
			Buf = Buf + Common.g_Func_Free[i].EneDisa.ToString("X1");
			for (int j = 0; j < Common.g_Func_Free[i].Btn.Count; j++)
			{
				// A button named "-" ends the list early. The "#" terminator is written and the
				// remaining buttons are skipped.
				if (Common.g_Func_Free[i].Btn[j].Name == "-")
				{
					Buf = Buf + "#";
					break;
				}
				else
				{
					switch (Common.g_Func_Free[i].Btn[j].Tag)
					{
						// Tag 0 is a signal reference: kind as two hex digits and number as four.
						case 0:
							Buf = Buf + (Common.g_Func_Free[i].Btn[j].Tag_kind).ToString("X2");
							Buf = Buf + (Common.g_Func_Free[i].Btn[j].Tag_Num).ToString("X4");
							break;
						// Tag 1 adds "V" when ONOFF is 1; any other ONOFF value adds "W".
						case 1:
							if (Common.g_Func_Free[i].Btn[j].ONOFF == 1)
							{
								Buf = Buf + "V";
							}
							else
							{
								Buf = Buf + "W";
							}
							break;
						// Tag 2 adds "T" when ANDOR is 1; any other ANDOR value adds "U".
						case 2:
							if (Common.g_Func_Free[i].Btn[j].ANDOR == 1)
							{
								Buf = Buf + "T";
							}
							else
							{
								Buf = Buf + "U";
							}
							break;
						case 3:
							Buf = Buf + "Z";
							break;
						// Any other Tag adds "X" when the name is "(" and "Y" otherwise, followed
						// by Tag minus 9 as two hex digits.
						default:
							if (Common.g_Func_Free[i].Btn[j].Name == "(")
							{
								// For example, a "(" button with Tag 10 gives "X01", and one with
								// Tag 12 gives "X03".
								Buf = Buf + "X" + (Convert.ToInt32(Common.g_Func_Free[i].Btn[j].Tag) - 9).ToString("X2");
							}
							else
							{
								Buf = Buf + "Y" + (Convert.ToInt32(Common.g_Func_Free[i].Btn[j].Tag) - 9).ToString("X2");
							}
							break;
					}

					// After the last button's token, "#" is added. This is why the string ends
					// with exactly one "#" whether or not a "-" button was found.
					if (Common.g_Func_Free[i].Btn.Count - 1 == j)
					{
						Buf = Buf + "#";
						break;
					}
				}
			}//for_end
			return Buf;
		}
		/// <summary>
		/// Packs barcode check entry i. It writes the check type as one hex digit, then a body
		/// chosen by that type, then Data4_index as four hex digits. Returns an empty string when
		/// no barcode settings exist.
		/// </summary>
		private static string Barcode_CheckData_Cond(int i)
		{
			string Buf = "";
			if (Common.g_Func_Barcode != null)
			{
				Buf += Common.g_Func_Barcode.Data[i].Regex_Check.ToString("X1");
				// Types 0, 1, 4 and 5 share one layout. The body is either literal text or a
				// reference chosen by Barcode_Data2_TPindex, each filling 50 characters when the
				// text fits.
				switch (Common.g_Func_Barcode.Data[i].Regex_Check)
				{
					case 0:
					case 1:
					case 4:
					case 5:
						// An index of 0 means literal text, padded with '\0' to 50 characters.
						if (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex == 0)
						{
							Buf += Common.g_Func_Barcode.Data[i].Barcode_Data.PadRight(50, '\0');
						}
						else if ((Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex >= 1) && (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex <= 32))
						{
							// Indices 1 to 32 write the TP marker and then the index itself as two
							// hex digits, padded to 30 characters.
							Buf += Common.TPBarcode_Check;
							Buf += Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex.ToString("X2").PadRight(30, '\0');
						}
						else if ((Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex >= 33) && (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex < 43))
						{
							// Indices 33 to 42 write the Ethernet marker and the index minus 32.
							// For example, 35 gives "03", padded to 30 characters.
							Buf += Common.EtherBarcode_Check;
							Buf += (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex - 32).ToString("X2").PadRight(30, '\0');
						}
						else if (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex >= 43)
						{
							// Indices of 43 and above write the master marker and the index minus
							// 42. For example, 45 gives "03". A negative index matches no branch
							// and adds no body.
							Buf += Common.BarcodeMaster_Check;
							Buf += (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex - 42).ToString("X2").PadRight(30, '\0');
						}
						break;
					case 2:
						// Type 2 writes Barcode_Data2 as two hex digits, padded to 50 characters.
						Buf += Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2).ToString("X2").PadRight(50, '\0');
						break;
					case 3:
						// Type 3 starts with a two-character value, so the text and reference
						// bodies below are padded two characters shorter (48 and 28) than in the
						// first group.
						Buf += Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2).ToString("X2");
						if (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex == 0)
						{
							Buf += Common.g_Func_Barcode.Data[i].Barcode_Data.PadRight(48, '\0');
						}
						else if ((Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex >= 1) && (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex <= 32))
						{
							Buf += Common.TPBarcode_Check;
							Buf += Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex.ToString("X2").PadRight(28, '\0');
						}
						else if ((Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex >= 33) && (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex < 43))
						{
							Buf += Common.EtherBarcode_Check;
							Buf += (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex - 32).ToString("X2").PadRight(28, '\0');
						}
						else if (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex >= 43)
						{
							Buf += Common.BarcodeMaster_Check;
							Buf += (Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex - 42).ToString("X2").PadRight(28, '\0');
						}
						break;
					case 6:
						// Type 6 writes two hex values (4 characters), then four 0/1 flag digits,
						// then 42 '\0' characters. That is 50 characters in total, the same width
						// as the other types.
						Buf += Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2).ToString("X2");
						Buf += Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2_2).ToString("X2");
						if (Common.g_Func_Barcode.Data[i].Barcode_Data3_Check1)
						{
							Buf += "1";
						}
						else
						{
							Buf += "0";
						}
						if (Common.g_Func_Barcode.Data[i].Barcode_Data3_Check2)
						{
							Buf += "1";
						}
						else
						{
							Buf += "0";
						}
						if (Common.g_Func_Barcode.Data[i].Barcode_Data3_Check3)
						{
							Buf += "1";
						}
						else
						{
							Buf += "0";
						}
						if (Common.g_Func_Barcode.Data[i].Barcode_Data3_Check4)
						{
							Buf += "1";
						}
						else
						{
							Buf += "0";
						}
						Buf += "".PadRight(42, '\0');
						break;
					case 7:
						// Type 7 writes one hex value (2 characters), the four flag digits and 44
						// '\0' characters, which is again 50 characters.
						Buf += Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2).ToString("X2");
						if (Common.g_Func_Barcode.Data[i].Barcode_Data3_Check1)
						{
							Buf += "1";
						}
						else
						{
							Buf += "0";
						}
						if (Common.g_Func_Barcode.Data[i].Barcode_Data3_Check2)
						{
							Buf += "1";
						}
						else
						{
							Buf += "0";
						}
						if (Common.g_Func_Barcode.Data[i].Barcode_Data3_Check3)
						{
							Buf += "1";
						}
						else
						{
							Buf += "0";
						}
						if (Common.g_Func_Barcode.Data[i].Barcode_Data3_Check4)
						{
							Buf += "1";
						}
						else
						{
							Buf += "0";
						}
						Buf += "".PadRight(44, '\0');
						break;
				}//switch_end
				// Written for every type, including values that match no case and therefore have
				// no body.
				Buf += Common.g_Func_Barcode.Data[i].Barcode_Data4_index.ToString("X4");
			}
			return Buf;
		}

		/// <summary>
		/// Packs clock entry i into one string: enable and type as one hex digit each, then
		/// two-digit year, month, day, hour and minute, then three single hex digits, the weekday
		/// mask (2) and the accept value (4).
		/// </summary>
		private static string Jikoku_Cond(int i)
		{
			string Buf = "";
			int With, YMD;

			// Takes the characters at positions 2 and 3 of the year text, so a four-digit year
			// gives its last two digits.
			YMD = Convert.ToInt32(Common.g_Func_Clock[i].Calender_Data.Year.ToString().Substring(2, 2));

			// Builds a binary string from Saturday down to Sunday, so Sunday is bit 0. For
			// example, only Sunday and Monday set gives "0000011", which is 3 and is written "03".
			// Each day value must print as 0 or 1, or the base-2 conversion throws.
			With = Convert.ToInt32((Common.g_Func_Clock[i].EveryWeek_Data.Satadenisday.ToString()
				+ Common.g_Func_Clock[i].EveryWeek_Data.Friday.ToString()
				+ Common.g_Func_Clock[i].EveryWeek_Data.Thurseday.ToString()
				+ Common.g_Func_Clock[i].EveryWeek_Data.Widonisday.ToString()
				+ Common.g_Func_Clock[i].EveryWeek_Data.Thuseday.ToString()
				+ Common.g_Func_Clock[i].EveryWeek_Data.Manday.ToString()
				+ Common.g_Func_Clock[i].EveryWeek_Data.Sunday.ToString()), 2);
			// Year, month, day, hour and minute use decimal "D2", not hex, so 9 is written "09".
			Buf += Common.g_Func_Clock[i].EneDisa.ToString("X1") + Common.g_Func_Clock[i].Type.ToString("X1")
			+ YMD.ToString("D2")
			+ Common.g_Func_Clock[i].Calender_Data.Month.ToString("D2")
			+ Common.g_Func_Clock[i].Calender_Data.Day.ToString("D2")
			+ Common.g_Func_Clock[i].HourMin_Data.Hour.ToString("D2")
			+ Common.g_Func_Clock[i].HourMin_Data.Min.ToString("D2")
			+ Common.g_Func_Clock[i].MyHour.ToString("X1")
			+ Common.g_Func_Clock[i].Xweek_Data.num.ToString("X1") 
			+ Common.g_Func_Clock[i].Xweek_Data.week.ToString("X1")
			+ With.ToString("X2")
			+ Common.g_Func_Clock[i].ONaccept.ToString("X4");


			return Buf;
		}

		/// <summary>
		/// Shifts the list by one: the oldest entry at index 0 is removed and a new empty entry is
		/// added at the end, so the count stays the same.
		/// </summary>
		static private void undo_redo_ProgramMove()
		{
			undo_redo_Data.RemoveAt(0);                      //一番古いデータを消去
			Undo_Redo_Data undo_redo = new Undo_Redo_Data(); //新しく作って
			undo_redo_Data.Add(undo_redo);			//最新のを追加
		}

		/// <summary>
		/// Replaces every entry from index Number up to Undo_Redo-1 with a new empty one; entries
		/// before Number are kept. The list must hold at least Undo_Redo entries.
		/// </summary>
		static private void undo_redo_ProgramReset(int Number)
		{
			for (int i = Number; i < Undo_Redo; i++)     //undo redoの数を
			{
				undo_redo_Data[i] = new Undo_Redo_Data();//初期化する
			}
		}

		/// <summary>
		/// Rebuilds both multi command lists in place, one entry per index, so their lengths stay
		/// as allocated.
		/// </summary>
		static public void Multi_CommandChange()
		{
			for (int j = 0; j < Common.g_0Rl_List.Length; j++)
			{
				Common.g_0Rl_List[j] = CheckToCommand_0Rl(j);
			}
			for (int i = 0; i < Common.g_0Re_List.Length; i++)
			{
				Common.g_0Re_List[i] = CheckToCommand_0Re(i);
			}
		}

		/// <summary>
		/// Packs multi entry i: enable and AND/OR digits, then the IN bits and the OUT bits as four
		/// hex digits each, then the flag bits as groups of eight hex digits.
		/// </summary>
		public static string CheckToCommand_0Rl(int i)
		{
			string msg;
			string[] IN = new string[Common.IN_NUM];
			string[] OUT = new string[Common.OUT_NUM];
			string[] FLG = new string[Common.FLG_NUM];
			string Str = "";
			int GetData = 0;
			int Re = 0;
			int keta = 0;

			msg = "";
			msg += Common.g_Func_Multi[i].EneDisa.ToString("X1") + Common.g_Func_Multi[i].ANDOR.ToString("X1");
			// The array is filled from its last slot backwards, so Data_IN[0] lands at the end of
			// the joined string and becomes the least significant bit.
			Re = Common.IN_NUM - 1;
			for (int j = 0; j < Common.IN_NUM; j++)
			{
				IN[Re] = CtrlUsbDevice.Multi_Change2(Common.g_Func_Multi[i].Data_IN[j]);
				if (Re == 0)
				{
					for (int k = 0; k < IN.Length; k++)
					{
						Str += IN[k];
					}
					// This runs once, on the final iteration when Re reaches 0. Every
					// Multi_Change2 result must be a binary digit, or the conversion throws.
					GetData = Convert.ToInt32(Str, 2);
					msg += GetData.ToString("X4");
					Str = "";
				}
				Re--;
			}

			Re = Common.OUT_NUM - 1;
			for (int j = 0; j < Common.OUT_NUM; j++)
			{
				OUT[Re] = CtrlUsbDevice.Multi_Change2(Common.g_Func_Multi[i].Data_OUT[j]);
				if (Re == 0)
				{
					for (int k = 0; k < OUT.Length; k++)
					{
						Str += OUT[k];
					}
					GetData = Convert.ToInt32(Str, 2);
					msg += GetData.ToString("X4");
					Str = "";
				}
				Re--;
			}

			Re = Common.FLG_NUM - 1;
			for (int j = 0; j < Common.FLG_NUM; j++)
			{
				FLG[Re] = CtrlUsbDevice.Multi_Change2(Common.g_Func_Multi[i].Data_FLG[j]);
				if (Re == 0)
				{
					for (int k = 0; k < FLG.Length; k++)
					{
						Str += FLG[k];
					}
					// The flag bits are cut into 32-character chunks. A chunk is emitted each time
					// k reaches a multiple of 32, so any characters after the last full chunk are
					// not written.
					for (int k = 1; k <= Str.Length; k++)
					{
						if (k % 32 == 0)
						{
							// A chunk whose first bit is 1 converts to a negative int. "X8" still
							// prints its full 32-bit pattern, for example "80000000".
							GetData = Convert.ToInt32(Str.Substring(keta * 32, 32), 2);
							msg += GetData.ToString("X8");
							keta++;
						}
					}
					keta = 0;
					Str = "";
				}
				Re--;
			}
			return msg;
		}
	}
}
