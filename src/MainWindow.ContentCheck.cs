/*
 * Validates the settings held in the shared Common tables before they are written, and holds two
 * helpers: one maps characters through lookup tables, the other reads a counted list of lines from
 * a stream. Writte_Content_Check calls each section check in turn (timers, counters, control
 * outputs, every FREE entry and the other sections it lists) and returns true only when all of
 * them pass. The section checks switch off the display flags of their error slots in
 * Common.g_Err_Func, or on the FREE buttons. For enabled entries they then add numbered error
 * records with messages from FindResource and switch the matching flag back on so the UI can mark
 * it. Counter checks use CheckDuplicates and GetDupIndex to find inputs that repeat the same
 * signal.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using System.Data;
using System.Data.SqlClient;

namespace WelvaVia
{
    /// <summary>
    /// For General UI Interaction.
    /// </summary>
	public partial class MainWindow : Window
	{
		#region Function
		#region etc
		/// <summary>
		/// 文字変換
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string SequenceChange_Reverce(string str)
		{
			// Null characters and spaces are stripped first, so the result can be shorter than the
			// input; the table swaps that follow map one char to one char and keep the length, so
			// index i stays valid.
			str = str.Replace("\0", "");
			str = str.Replace(" ", "");



			// Each position is looked up in three tables in turn, and a hit replaces every
			// occurrence of that character in the whole string, not only position i. Each lookup
			// reads str[i] again, so a character changed by an earlier table is looked up in the
			// later tables in its new form.
			for (int i = 0; i < str.Length; i++)
			{
				//制御文字
				if (Common.D_ASCII_CONTROL_CHARACTOR_CONV.Contains(str[i].ToString()) == true)
				{
					for (int j = 0; j < Common.D_ASCII_CONTROL_CHARACTOR_CONV.Count(); j++)
					{
						if (Common.D_ASCII_CONTROL_CHARACTOR_CONV[j] == str[i].ToString())
						{
							str = str.Replace(str[i], (char)Common.D_ASCII_CONTROL_CHARACTOR_byte[j]);
						}
					}
				}

				//文字
				if (Common.D_ASCII_SYMBOL_CHARACTOR_CONV.Contains(str[i].ToString()) == true)
				{
					for (int j = 0; j < Common.D_ASCII_SYMBOL_CHARACTOR_CONV.Count(); j++)
					{
						if (Common.D_ASCII_SYMBOL_CHARACTOR_CONV[j] == str[i].ToString())
						{
							str = str.Replace(str[i], (char)Common.D_ASCII_SYMBOL_CHARACTOR_byte[j]
								);
						}
					}
				}

				if (Common.D_ASCII_Ather_CHARACTOR_CONV.Contains(str[i].ToString()) == true)
				{
					for (int j = 0; j < Common.D_ASCII_Ather_CHARACTOR_CONV.Count(); j++)
					{
						if (Common.D_ASCII_Ather_CHARACTOR_CONV[j] == str[i].ToString())
						{
							// This group's byte table is read 127 entries past the position found
							// in its conversion list; e.g. a match at list index 0 takes byte
							// entry 127.
							str = str.Replace(str[i], (char)Common.D_ASCII_Ather_CHARACTOR_byte[j + 127]);
						}
					}
				}
			}
			return str;
		}

		/// <summary>
		/// エスケープシーケンスのエラーチェック
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns>未対応文字のときtrueを返す</returns>
		private bool err_escape(int a, int b)
		{
			// Returns true when a is greater than b; e.g. (5, 3) gives true, while (3, 3) or (2,
			// 3) give false.
			bool err_escape_flag = true;

			if (a <= b)
			{
				err_escape_flag = false;
			}
			return err_escape_flag;
		}

		/// <summary>
		/// 受信データから表示用文字列配列を返す（UI_Create＿＿＿＿で使用）
		/// </summary>
		/// <param name="p_sr">ファイルストリーム</param>
		/// <returns></returns>
		public ArrayList GetItemData(StreamReader p_sr)
		{
			// The first line is taken as the number of lines that follow. A non-numeric first line
			// parses to 0 and yields an empty list, as does a null or empty reader.
			ArrayList MyAL = new ArrayList();
			int lineCount = 0;
			if (p_sr != null)
			{
				if (p_sr.Peek() > -1)
				{
					int.TryParse(p_sr.ReadLine().Trim(), out lineCount);
					// Reading stops at the count or when Peek no longer returns a positive value
					// (it returns -1 at the end of the stream). So a header of 5 followed by only
					// 2 lines gives 2 items.
					for (int i = 0; i < lineCount && 0 < p_sr.Peek(); i++)
					{
						MyAL.Add(p_sr.ReadLine());
					}
				}
			}
			return MyAL;
		}
		/// <summary>
		/// 内容のエラーチェック
		/// </summary>
		/// <returns></returns>
		public bool Writte_Content_Check()
		{
			// true means every check passed. Each check below is called even after an earlier one
			// fails, so all sections refresh their error marks in one pass.
			bool ErrorFlag = true;

			//時間制御
			if(Tima_Check()== false)
			{
				ErrorFlag = false;
			}

			//カウンタ制御
			if(Counta_Check() == false)
			{
				ErrorFlag = false;
			}



			//制御出力
			if(Multi_Check()== false)
			{
				ErrorFlag = false;
			}


			//FREE記述
			for (int i = 0; i < Common.Free_NUM; i++)
			{
				if(Free_Check(i) == false)
				{
					ErrorFlag = false;
				}
			}
			

			//送受信制御設定
			if(Serial_Set_Check() == false)
			{
				ErrorFlag = false;
			}

			//送受信制御
			if(Serial_Check() == false)
			{
				ErrorFlag = false;
			}

			//バーコード制御
			if(Barcode_Check() == false)
			{
				ErrorFlag = false;
			}

			//メータ制御
			if(INIT_Check() == false)
			{
				ErrorFlag = false;
			}

			//疑似Cr制御表示
			if(ONOFFroop_Check() == false)
			{
				ErrorFlag = false;
			}

			//ハード時限制御表示
			if(HardTima_Check() == false)
			{
				ErrorFlag = false;
			}

			//リアルタイムクロック
			if(Clock_Check() == false)
			{
				ErrorFlag = false;
			}

			return ErrorFlag;
		}
		#endregion
		#region 時限制御のチェック
		/// <summary>
		/// 時限制御のチェック
		/// </summary>
		/// <returns></returns>
		private bool Tima_Check()
		{
			bool ErrorFlag = true;

			// Each timer entry's six slots are switched off first, so a disabled entry (EneDisa
			// not 1) ends with no slot shown.
			for (int i = 0; i < Common.Tima_NUM; i++)
			{
				Common.g_Err_Func.g_Err_Func_Tima[i].Err[0].Set_Err_Message_Ene(false);		//ここでONにしてSave時のUI描画に使用する
				Common.g_Err_Func.g_Err_Func_Tima[i].Err[1].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Tima[i].Err[2].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Tima[i].Err[4].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Tima[i].Err[5].Set_Err_Message_Ene(false);

				// For an enabled entry, a Count_Data[0] kind of 0 goes to slot 3 as 301. A reset
				// value outside 0 to 9999.9 goes to slot 5 as 302; e.g. 9999.9 passes, while 10000
				// or -0.1 fails.
				if (Common.g_Func_Tima[i].EneDisa == 1)
				{

					//時限信号が選択されていないときエラー
					if (Common.g_Func_Tima[i].Count_Data[0].Tag_kind == 0)
					{
						Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
						{
							Err_No = 301,
							Err_Messege =FindResource("信号未設定").ToString(),
						};

						Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].Set_Err_Message_Ene(true);
						ErrorFlag = false;
					}

					//入力値が0～9999.9以外の場合エラー
					if (Common.g_Func_Tima[i].Reset_Data[0].Chenge_Num < 0 || 9999.9 < Common.g_Func_Tima[i].Reset_Data[0].Chenge_Num)
					{
						Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
						{
							Err_No = 302,
							Err_Messege = FindResource("値が設定範囲外").ToString(),
						};
						Common.g_Err_Func.g_Err_Func_Tima[i].Err[5].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Tima[i].Err[5].Set_Err_Message_Ene(true);
						ErrorFlag = false;
					}
				}
			}

		return ErrorFlag;
		}
		#endregion
		#region カウンタ制御のチェック
		/// <summary>
		/// カウンタ制御のチェック
		/// </summary>
		/// <returns></returns>
		private bool Counta_Check()
		{
			bool ErrorFlag = true;

			// Each counter entry's eleven slots, 0 to 10, are switched off before the
			// enabled-entry checks.
			for (int i = 0; i < Common.Counta_NUM; i++)
			{
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[0].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[1].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[2].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[3].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[4].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[6].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[7].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[8].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[9].Set_Err_Message_Ene(false);
				Common.g_Err_Func.g_Err_Func_Counta[i].Err[10].Set_Err_Message_Ene(false);

				// Error 304 in slot 1 needs all four INDEC inputs at Tag_kind 0; one selected
				// input is enough to pass.
				if (Common.g_Func_Counta[i].EneDisa == 1)
				{

					//加算・減算信号が選択されていないときエラー
					if (Common.g_Func_Counta[i].INDEC_Data[0].Tag_kind == 0 &&
						Common.g_Func_Counta[i].INDEC_Data[1].Tag_kind == 0 &&
						Common.g_Func_Counta[i].INDEC_Data[2].Tag_kind == 0 &&
						Common.g_Func_Counta[i].INDEC_Data[3].Tag_kind == 0)
					{
						Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
						{
							Err_No = 304,
							Err_Messege = FindResource("信号未設定").ToString(),
						};

						Common.g_Err_Func.g_Err_Func_Counta[i].Err[1].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[1].Set_Err_Message_Ene(true);
						ErrorFlag = false;
					}

					var result = CheckDuplicates(Common.g_Func_Counta[i].INDEC_Data);

					var dupKind = result.DupKind;
					var dupTag = result.DupTagNum;
					var dupOnOff = result.DupOnOff;
					var dupAll3 = result.Dup_All3;


					// Dup_All3 holds only indexes from groups of two or more, so this test is true
					// as soon as any two inputs share the same nonzero kind, tag number and
					// ON/OFF. The same record then goes to slots 1, 3, 5 and 7.
					if (result.Dup_All3.Count >= 2)
					{
						Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
						{
							Err_No = 304,
							Err_Messege = FindResource("加算条件と減算条件に同じ信号が設定されています").ToString(),
						};

						Common.g_Err_Func.g_Err_Func_Counta[i].Err[1].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[3].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[7].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[1].Set_Err_Message_Ene(true);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[3].Set_Err_Message_Ene(true);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].Set_Err_Message_Ene(true);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[7].Set_Err_Message_Ene(true);
						ErrorFlag = false;
					}


					//入力値が1～99以外の場合エラー
					for (int j = 0; j < Common.g_Func_Counta[i].INDEC_Data.Count; j++)
					{
						if (Common.g_Func_Counta[i].INDEC_Data[j].Chenge_Num < 1 || 99 < Common.g_Func_Counta[i].INDEC_Data[j].Chenge_Num)
						{
							Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
							{
								Err_No = 305,
								Err_Messege = FindResource("値が設定範囲外").ToString(),
							};
							// The slot is 2 + 2j, so inputs 0, 1, 2 and 3 report to slots 2, 4, 6
							// and 8; each step value must lie in 1 to 99.
							Common.g_Err_Func.g_Err_Func_Counta[i].Err[2 + 2 * j].err.Add(err);
							Common.g_Err_Func.g_Err_Func_Counta[i].Err[2 + 2 * j].Set_Err_Message_Ene(true);
							ErrorFlag = false;
						}
					}

					//入力値が0～99999以外の場合エラー
					if (Common.g_Func_Counta[i].RES_Data[0].Chenge_Num < 0 || 99999 < Common.g_Func_Counta[i].RES_Data[0].Chenge_Num)
					{
						Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
						{
							Err_No = 305,
							Err_Messege = FindResource("値が設定範囲外").ToString(),
						};
						// The reset value shares slot 6 with the third INDEC input's range check,
						// so either out-of-range value lights it.
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[6].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Counta[i].Err[6].Set_Err_Message_Ene(true);
						ErrorFlag = false;
					}
				}
			}
			return ErrorFlag;
		}

		/// <summary>
		/// For each of Tag_kind, Tag_Num and ONOFF_Num, records the list indexes whose value
		/// appears at least twice, then intersects those lists in pairs. Dup_All3 instead holds the
		/// indexes whose kind, tag number and ON/OFF all equal another input's. Example: kinds {1,1,0,2} and tags
		/// {5,5,5,0} give DupKind {0,1}, DupTagNum {0,1,2}, and Dup_Kind_Tag {0,1}.
		/// </summary>
		public DuplicateCheckResult CheckDuplicates(
		System.Collections.Generic.List<Common.G_Func_Counta_Data> data)
		{
			var result = new DuplicateCheckResult();

			// The three arrays keep the list order, so every index returned below is a position in
			// data.
			int[] kind = data.Select(x => x.Tag_kind).ToArray();
			int[] tag = data.Select(x => x.Tag_Num).ToArray();
			int[] onoff = data.Select(x => x.ONOFF_Num).ToArray();

			result.DupKind = GetDupIndex(kind);
			result.DupTagNum = GetDupIndex(tag);
			result.DupOnOff = GetDupIndex(onoff);

			// Intersect keeps the first list's order and drops repeats; e.g. DupKind {0,1,3} and
			// DupOnOff {3,0} give {0,3}.
			result.Dup_Kind_Tag = result.DupKind.Intersect(result.DupTagNum).ToList();
			result.Dup_Kind_OnOff = result.DupKind.Intersect(result.DupOnOff).ToList();
			result.Dup_Tag_OnOff = result.DupTagNum.Intersect(result.DupOnOff).ToList();

			// Inputs with any zero field are left out, so unset inputs never match each other;
			// e.g. (1,5,1), (1,5,1), (1,5,2) give {0,1}, while (0,5,1) twice gives nothing.
			result.Dup_All3 = data
				.Select((x, index) => new { x.Tag_kind, x.Tag_Num, x.ONOFF_Num, index })
				.Where(x => x.Tag_kind != 0 && x.Tag_Num != 0 && x.ONOFF_Num != 0)
				.GroupBy(x => new { x.Tag_kind, x.Tag_Num, x.ONOFF_Num })
				.Where(g => g.Count() >= 2)
				.SelectMany(g => g.Select(x => x.index))
				.ToList();

			return result;
		}

		/// <summary>
		/// Indexes come out grouped by value, in order of each value's first appearance; e.g.
		/// {2,3,2,3,0,0} gives {0,2,1,3}, and the zeros are ignored even though they repeat.
		/// </summary>
		private List<int> GetDupIndex(int[] array)
		{
			return array
				.Select((value, index) => new { value, index })
				.Where(x => x.value != 0)              // 0 は除外
				.GroupBy(x => x.value)
				.Where(g => g.Count() >= 2)            // 2つ以上重複しているもの
				.SelectMany(g => g.Select(x => x.index))
				.ToList();
		}
		#endregion
		#region 制御出力のチェック
		/// <summary>
		/// 制御出力のチェック
		/// </summary>
		/// <returns></returns>
		private bool Multi_Check()
		{
			bool ErrorFlag = true;

			// Each output entry's three slots are switched off; an enabled entry with an empty
			// Data_Select_lst then gets 307 in slot 0.
			for (int i = 0; i < Common.Multi_NUM; i++)
			{
				Common.g_Err_Func.g_Err_Func_Multi[i].Err[0].Set_Err_Message_Ene(false);		//ここでONにしてSave時のUI描画に使用する
				Common.g_Err_Func.g_Err_Func_Multi[i].Err[1].Set_Err_Message_Ene(false);		//ここでONにしてSave時のUI描画に使用する
				Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Ene(false);

				if (Common.g_Func_Multi[i].EneDisa == 1)
				{
					//リストボックスに選んでいるものがない場合エラー
					if (Common.g_Func_Multi[i].Data_Select_lst.Count < 1)
					{
						Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
						{
							Err_No = 307,
							Err_Messege = FindResource("選択数0").ToString(),
						};

						Common.g_Err_Func.g_Err_Func_Multi[i].Err[0].err.Add(err);
						Common.g_Err_Func.g_Err_Func_Multi[i].Err[0].Set_Err_Message_Ene(true);
						ErrorFlag = false;
					}

				}
			}
			return ErrorFlag;
		}
		#endregion
		#region FREE記述のチェック
		/// <summary>
		/// FREE記述のチェック
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public bool Free_Check(int i)
		{
			bool ErrorFlag = true;
			// ONOFF_check turns on once a Timer, Counter or Signal button with Tag_kind 0 has been
			// seen. ONOFF_err_flag records which kind that first button was (1 Timer, 2 Counter, 3
			// Signal), and ONOFF_err_char records its index.
			bool ONOFF_check = false;
			// Sel_st records whether any button is something other than an unselected mark, a
			// newline or a bracket.
			bool Sel_st = false;
			int ONOFF_err_flag = 0;
			int ONOFF_err_char = 0;

			List<Common.G_Func_Free_Data> free_data = new List<Common.G_Func_Free_Data>();
			// sentaku_int holds the operator tags whose forward scan has already run, so each
			// distinct tag is scanned once.
			List<int> sentaku_int = new List<int>();

			// The value 4 means no Signal has been seen yet; after each Signal it holds that
			// Signal's kind.
			int bracket_type = 4;	//未設定0　OR1 AND2
			ONOFF_check = false;
			Sel_st = false;
			ONOFF_err_flag = 0;
			ONOFF_err_char = 0;
			bracket_type = 4;
			sentaku_int.Clear();

			// The button checks and the copy-based pass run only for an enabled entry; the newline
			// and bracket counts at the end run either way.
			if (Common.g_Func_Free[i].EneDisa == 1)
			{
				//エラー枠のステータスをSave時（書き込み時）のみ使用するものに戻す
				for (int j = 0; j < Common.g_Func_Free[i].Btn.Count; j++)
				{
					// Each button's flag is cleared before it is checked, so marks from an earlier
					// run vanish unless set again below.
					Common.g_Func_Free[i].Btn[j].Err.Set_Err_Message_Ene(false);
					//未選択以外の記号がきたらフラグON
					if ((Common.g_Func_Free[i].Btn[j].Name != "-") &&
						(Common.g_Func_Free[i].Btn[j].Name != "↲") &&
						(Common.g_Func_Free[i].Btn[j].Name != "(") &&
						(Common.g_Func_Free[i].Btn[j].Name != ")"))
					{
						Sel_st = true;
					}

					switch (Common.g_Func_Free[i].Btn[j].Tag)
					{
						case 3://改行記号
							{ break; }
						case 0://TIMER
							{
								if (Common.g_Func_Free[i].Btn[j].Tag_kind == 0)
								{
									ONOFF_check = true;
									if (ONOFF_err_flag == 0)
									{
										ONOFF_err_flag = 1;
										ONOFF_err_char = j;
									}
								}
								// Once a kind-0 button has appeared, every later Timer, Counter or
								// Signal with a nonzero kind is marked 311; e.g. T(0) followed by
								// S(1) marks the S.
								if (Common.g_Func_Free[i].Btn[j].Tag_kind != 0 && ONOFF_check == true)
								{
									Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
									{
										Err_No = 311,
										Err_Messege = FindResource("設定不良").ToString(),
									};

									Common.g_Func_Free[i].Btn[j].Err.err.Add(err);
									Common.g_Func_Free[i].Btn[j].Err.Set_Err_Message_Ene(true);
									ErrorFlag = false;
								}

								break;
							}
						case 1://Counter
							{
								if (Common.g_Func_Free[i].Btn[j].Tag_kind == 0)
								{
									ONOFF_check = true;
									if (ONOFF_err_flag == 0)
									{
										ONOFF_err_flag = 2;
										ONOFF_err_char = j;
									}
								}
								if (Common.g_Func_Free[i].Btn[j].Tag_kind != 0 && ONOFF_check == true)
								{
									Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
									{
										Err_No = 311,
										Err_Messege = FindResource("設定不良").ToString(),
									};

									Common.g_Func_Free[i].Btn[j].Err.err.Add(err);
									Common.g_Func_Free[i].Btn[j].Err.Set_Err_Message_Ene(true);
									ErrorFlag = false;
								}

								break;
							}
						case 2://Signal
							{
								if (Common.g_Func_Free[i].Btn[j].Tag_kind == 0)
								{
									ONOFF_check = true;
									if (ONOFF_err_flag == 0)
									{
										ONOFF_err_flag = 3;
										ONOFF_err_char = j;
									}
								}
								if (Common.g_Func_Free[i].Btn[j].Tag_kind != 0 && ONOFF_check == true)
								{
									Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
									{
										Err_No = 311,
										Err_Messege = FindResource("設定不良").ToString(),
									};

									Common.g_Func_Free[i].Btn[j].Err.err.Add(err);
									Common.g_Func_Free[i].Btn[j].Err.Set_Err_Message_Ene(true);
									ErrorFlag = false;
								}

								// A change of kind between two Signals (e.g. 1 then 2) needs a
								// button with Tag 10 or more between them. A kind-0 Signal skips
								// this test and also leaves bracket_type unchanged.
								if (Common.g_Func_Free[i].Btn[j].Tag_kind != bracket_type && bracket_type != 4)
								{
									if (Common.g_Func_Free[i].Btn[j].Tag_kind == 0)
									{
										break;
									}
									// bracket_type differs from 4 only after an earlier Signal, so
									// this backward walk stops at that Signal before BN drops
									// below 0.
									int BN = j - 1;
									bool Err = false;
									while (Common.g_Func_Free[i].Btn[BN].Tag != 2)
									{
										if (Common.g_Func_Free[i].Btn[BN].Tag >= 10)
										{
											Err = true;
											break;
										}
										BN--;
									}
									// No button with Tag 10 or more lies between the two Signals,
									// so the current one is marked 309.
									if (Err == false)
									{
										Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
										{
											Err_No = 309,
											Err_Messege = "（ ）が不足",
										};
										Common.g_Func_Free[i].Btn[j].Err.err.Add(err);
										Common.g_Func_Free[i].Btn[j].Err.Set_Err_Message_Ene(true);
										ErrorFlag = false;
									}
								}
								if (Common.g_Func_Free[i].Btn[j].Tag_kind == 1)
								{
									bracket_type = 1;
								}
								else if (Common.g_Func_Free[i].Btn[j].Tag_kind == 2)
								{
									bracket_type = 2;
								}
								else
								{
									bracket_type = 0;
								}
								break;
							}
						default://括弧・演算子
							{
								// Only the first button of each operator tag starts a forward
								// scan. The scan covers the following Timer, Counter, Signal and
								// newline buttons and ends at the next button with any other tag.
								if (sentaku_int.IndexOf(Common.g_Func_Free[i].Btn[j].Tag) == -1)	//リストの中に同じタグの番号がない場合
								{
									sentaku_int.Add(Common.g_Func_Free[i].Btn[j].Tag);					//記憶する
									int Btnor = 0;
									bool hand = false;
									bool sig = false;
									bool end_table = false;
									for (int k = j + 1; k < Common.g_Func_Free[i].Btn.Count && end_table == false; k++)		//概算記号一つに対して複数繋がっているセットがあるか探す
									{
										switch (Common.g_Func_Free[i].Btn[k].Tag)
										{
											case 1:
											case 3:
												break;
											case 0:					//Timer=0,
												{
													// Btnor counts Timers in the scanned run, and a
													// Signal repeating the previous Signal's kind (2
													// after 2, or 1 after 1) takes one back. The third
													// outstanding Timer and each one after it are marked
													// 309; e.g. T T T marks the third T, while T S2 S2 T
													// T marks none.
													Btnor++;
													if (Btnor >= 3)
													{
														Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
														{
															Err_No = 309,
															Err_Messege = FindResource("（ ）が不足").ToString(),
														};
														Common.g_Func_Free[i].Btn[k].Err.err.Add(err);
														Common.g_Func_Free[i].Btn[k].Err.Set_Err_Message_Ene(true);
														ErrorFlag = false;
													}
													break;
												}
											case 2:
												{
													if (Common.g_Func_Free[i].Btn[k].Tag_kind == 2 && sig != false)
													{
														Btnor--;
													}
													else if (Common.g_Func_Free[i].Btn[k].Tag_kind == 1 && hand == true)
													{
														Btnor--;
													}

													if (Common.g_Func_Free[i].Btn[k].Tag_kind == 2)
													{
														sig = true;
														hand = false;

													}
													else if (Common.g_Func_Free[i].Btn[k].Tag_kind == 1)
													{
														hand = true;
														sig = false;

													} else {
														// A Signal of a kind other than 1 or 2 inside the
														// scanned run is marked 309 and ends the method at
														// once, so the later checks are not run for this
														// entry.
														Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
														{
															Err_No = 309,
							                                Err_Messege = FindResource("設定不良").ToString(),
														};
														Common.g_Func_Free[i].Btn[k].Err.err.Add(err);
														Common.g_Func_Free[i].Btn[k].Err.Set_Err_Message_Ene(true);
														ErrorFlag = false;
														return ErrorFlag;
													}

													break;
												}
											default:
												{
													end_table = true;
													break;
												}
										}
									}
								}
								break;
							}
					}
				}
				// When every button is unselected, a newline or a bracket, 308 goes on the first
				// button.
				if (Sel_st == false)	//すべて未選択だったら記載ナシ
				{
					Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
					{
						Err_No = 308,
						Err_Messege = FindResource("未設定").ToString(),
					};
					Common.g_Func_Free[i].Btn[0].Err.err.Add(err);
					Common.g_Func_Free[i].Btn[0].Err.Set_Err_Message_Ene(true);
					ErrorFlag = false;
					Sel_st = false;
				}


				// This is reported only when the first kind-0 button is a Timer or Counter; a
				// Signal in that place (flag 3) passes.
				if (ONOFF_err_flag == 1 || ONOFF_err_flag == 2)
				{
					Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
					{
						Err_No = 308,
						Err_Messege = FindResource("終端がONOFFではありません").ToString(),
					};
					Common.g_Func_Free[i].Btn[ONOFF_err_char].Err.err.Add(err);
					Common.g_Func_Free[i].Btn[ONOFF_err_char].Err.Set_Err_Message_Ene(true);
					ErrorFlag = false;
					ONOFF_err_flag = 0;
				}

				List<Common.G_Func_Free_Data> free_data_6 = new List<Common.G_Func_Free_Data>();

				/***************複数のSignal部分重複削除*************/

				bool err_in = false;						//重複削除ができるタイミング
				int sigt = 0;

				// The rest of this block works on a deep copy, so removing buttons below leaves
				// Common.g_Func_Free[i] as it is.
				Common.G_Func_Free free_data_cope = CopyHelper.DeepCopy<Common.G_Func_Free>(Common.g_Func_Free[i]);

				//削除部分を選んでる
				for (int PT = 0; PT < Common.g_Func_Free[i].Btn.Count; PT++)
				{
					int clocktag = Common.g_Func_Free[i].Btn[PT].Tag;
					switch (clocktag)
					{
						case 0://Timer
						case 1://Counter
						case 2://Signal
						case 3://改行記号
							break;
						default:
							{
								// Operator buttons are collected in pairs. The first one is always
								// taken, a button repeating the last collected tag is taken and
								// opens a pair, and a different tag is taken only right after such
								// a repeat. E.g. tags A, A, B, B give [A, A, B, B], and A, B, A
								// gives [A, A].
								if (free_data_6.Count == 0)	//初期値
								{
									free_data_6.Add(free_data_cope.Btn[PT]);
									err_in = false;
								}
								else
								{
									if (free_data_6[free_data_6.Count - 1].Tag != Common.g_Func_Free[i].Btn[PT].Tag)
									{
										if (err_in == true)
										{
											free_data_6.Add(free_data_cope.Btn[PT]);
											err_in = false;
										}
									}
									else
									{
										free_data_6.Add(free_data_cope.Btn[PT]);
										err_in = true;
									}
								}
								break;
							}
					}
				}
				//消してる
				for (int PT = 0; PT + 1 < free_data_6.Count; PT++, PT++)
				{
					// Each pair removes buttons from its first member up to, but not including,
					// its second; e.g. A at 2 and A at 6 remove buttons 2 to 5. Positions are
					// looked up again for each pair because earlier removals shift them, and an
					// unpaired last element is ignored.
					int i1 = free_data_cope.Btn.IndexOf(free_data_6[PT]);
					int i2 = free_data_cope.Btn.IndexOf(free_data_6[PT + 1]);

					free_data_cope.Btn.RemoveRange(i1, i2-i1);
				}
				
				//消してる		削除完了
				for (int m = 0; m < free_data_cope.Btn.Count; m++)
				{
					// Non-Signal buttons are dropped from the copy, and after each removal m
					// returns to 0, so the loop resumes at index 1. The next loop tests Tag == 2
					// itself, so any non-Signal left here is skipped there.
					if (free_data_cope.Btn[m].Tag != 2)
					{
						free_data_cope.Btn.Remove(free_data_cope.Btn[m]);
						m = 0;
					}
				}

				for (int J = 0; J < free_data_cope.Btn.Count; J++)
				{
					if (free_data_cope.Btn[J].Tag == 2 && free_data_cope.Btn[J].Tag_kind !=0)
					{
						// sigt takes the first nonzero Signal kind left in the copy. A later
						// Signal of another nonzero kind, e.g. kinds 1, 1, 2, ends the check with
						// 309.
						if (sigt == 0)
						{
							sigt = free_data_cope.Btn[J].Tag_kind;
						}

						if (free_data_cope.Btn[J].Tag_kind != sigt)
						{
							// Original buttons are flagged from the start up to, but not
							// including, the first Timer, Counter or Signal of kind 0, while the
							// error record goes only on button 0.
							for (int b = 0; b < Common.g_Func_Free[i].Btn.Count; b++)
							{
								if ((Common.g_Func_Free[i].Btn[b].Tag == (int)Common.Free_token.Timer ||
									 Common.g_Func_Free[i].Btn[b].Tag == (int)Common.Free_token.Counter ||
									 Common.g_Func_Free[i].Btn[b].Tag == (int)Common.Free_token.Signal) &&
									 Common.g_Func_Free[i].Btn[b].Tag_kind == 0)
								{
									break;
								}
								else
								{
									Common.g_Func_Free[i].Btn[b].Err.Set_Err_Message_Ene(true);
								}
							}
							Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
							{
								Err_No = 309,
								Err_Messege = FindResource("（ ）が不足").ToString(),
							};
							Common.g_Func_Free[i].Btn[0].Err.err.Add(err);
							ErrorFlag = false;
							sigt = 0;
							return ErrorFlag;
						}
					}
				}
			}

			//改行エラー簡易チェック

			List<int> GK_Err_sint = new List<int>();

			// Indention_Count and KAKKO_Count report false together with the button indexes to
			// flag in their out list. Each failure adds a 312 record to button 0 and lights every
			// listed button.
			if (WelvaVia.UserControls.Func_Free_Pro.Indention_Count(out GK_Err_sint, i, 1) == false)
			{
				Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
				{
					Err_No = 312,
					Err_Messege = FindResource("改行が33回以上使用されています").ToString(),
				};
				// These marks go to the entry i that was counted.
				Common.g_Func_Free[i].Btn[0].Err.err.Add(err);
				for (int a = 0; a < GK_Err_sint.Count; a++)
				{
					Common.g_Func_Free[i].Btn[GK_Err_sint[a]].Err.Set_Err_Message_Ene(true);
				}
				ErrorFlag = false;
			}
			GK_Err_sint.Clear();
			if (WelvaVia.UserControls.Func_Free_Pro.KAKKO_Count(out GK_Err_sint, i, 1) == false)
			{
				Common.G_Err_Func_Err_Class err = new Common.G_Err_Func_Err_Class()
				{
					Err_No = 312,
					Err_Messege = FindResource("カッコ()が31回以上使用されています").ToString(),
				};
				Common.g_Func_Free[i].Btn[0].Err.err.Add(err);
				for (int a = 0; a < GK_Err_sint.Count; a++)
				{
					Common.g_Func_Free[i].Btn[GK_Err_sint[a]].Err.Set_Err_Message_Ene(true);
				}
				ErrorFlag = false;
			}
			GK_Err_sint.Clear();


			return ErrorFlag;

		}
		#endregion
		#endregion

	}
}
