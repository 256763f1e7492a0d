/*
 * Validates the condition settings of one program row and reports each problem in two ways. Each
 * problem becomes an error entry, with a number and a message looked up through FindResource,
 * appended to g_Err_Program.Err[0].err with Set_Err_Message_Ene(true), and an integer code is
 * added to the returned list. The ON conditions, their connective, the count value, the wait time,
 * the OFF conditions and their connective are checked in that fixed order. A numeric field with
 * Type 0 is a literal checked against min/max constants from Common; any other Type passes when
 * its Id is below CommonData.TP_HENSU_NUM. Checks that depend on the controller version compare
 * Common.g_CTVer[0] with 1.2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using static WelvaVia.Common;
using System.Collections.Generic;
using Microsoft.Win32;

using System.Linq;

using System.Windows.Media;


using System.IO.Ports;

using System.Windows.Media.Animation;
using System.Printing;
using System.Windows.Interop;

using WinForms = System.Windows.Forms;
using A = System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using System.Windows.Forms.Integration;
using System.Windows.Threading;

namespace WelvaVia
{
	/// <summary>
	/// メインウインドウクラス
	/// </summary>
	public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
		/// <summary>ﾌﾟﾛｸﾞﾗﾑﾁｪｯｸ 1</summary>
		/// <param name="programData">ﾌﾟﾛｸﾞﾗﾑ条件ﾃﾞｰﾀ</param>
		/// <param name="g_Err_Program">ｴﾗｰ情報ｸﾗｽ</param>
		/// <returns>ｴﾗｰ情報ﾘｽﾄ</returns>
		private List<int> ProgramCheck_One(ProgramData programData, G_Err_Program g_Err_Program) 
		{
			// Codes are added in check order and may repeat. For example, a missing ON condition 1
			// (code 16) and a version error on the same item (also 16) give two entries of 16.
			List<int> listErrType = new List<int>();

			// Both message flags are reset at the start, though this method only ever adds entries
			// to Err[0]. Entries already in the err lists are not removed here.
			g_Err_Program.Err[0].Set_Err_Message_Ene(false);
			g_Err_Program.Err[1].Set_Err_Message_Ene(false);

			// A disabled row skips every check, so the result is an empty list and both flags stay
			// false.
			if (programData.Enable) {
				// Item types 1 to 4 and 6 to 9 (type 5 is left out) are on/off items. Their nData
				// must be a boxed Int32 equal to 1 or 2, so a boxed 0 or an object of another type
				// gives error 102 and code 16.
				if ((programData.selItemOnItem1.nType == 1 || programData.selItemOnItem1.nType == 2 ||
					 programData.selItemOnItem1.nType == 3 || programData.selItemOnItem1.nType == 4 ||
					 programData.selItemOnItem1.nType == 6 || programData.selItemOnItem1.nType == 7 ||
					 programData.selItemOnItem1.nType == 8 || programData.selItemOnItem1.nType == 9)) {	
					bool bChk = false;
					// The type is tested by runtime type name, so any nData that is not an Int32
					// fails the check instead of throwing on the cast.
					if (programData.selItemOnItem1.nData.GetType().Name == "Int32") {
						if ((Int32)programData.selItemOnItem1.nData == 1 ||
							(Int32)programData.selItemOnItem1.nData == 2) {
							bChk = true;
						}					
					}

					if (bChk == false) {
						G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

						err.Err_No = 102;
						err.Err_Messege = this.FindResource("ON条件1 ONOFFが設定されていません。").ToString();
						g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(16);
					}
				}
				else if (programData.selItemOnItem1.nType == 10 || programData.selItemOnItem1.nType == 11 || programData.selItemOnItem1.nType == 13) {
					// Types 10 (timer), 11 (counter) and 13 (serial) carry a ValueData with two
					// bounds. Each type has its own range, and a failure uses error 103 with code
					// 3, 6 or 11 respectively.
					bool bChk = false;
					if (programData.selItemOnItem1.nData.GetType().Name == "ValueData") {
                        ValueData valueData = (ValueData)programData.selItemOnItem1.nData;
						// Only types 10, 11 and 13 reach this branch, so one of the three
						// assignments below always replaces these zeros.
						double dMin = 0.0, dMax = 0.0;

                        if (programData.selItemOnItem1.nType == 10) {//タイマー
							dMin = Common.D_MIN_TIMER;
							dMax = Common.D_MAX_TIMER;
                        } else if (programData.selItemOnItem1.nType == 11) {//カウンター
							dMin = Common.D_MIN_COUNTER;
							dMax = Common.D_MAX_COUNTER;
						} else if (programData.selItemOnItem1.nType == 13) {//シリアル
							dMin = Common.D_MIN_SERIAL;
							dMax = Common.D_MAX_SERIAL;
						}
						
						// A literal Value1 must first fall inside dMin..dMax. When both values are
						// literals, the symbol pair then adds an ordering rule that can clear the
						// result again even for an in-range value.
						if (valueData.Value1.Type == 0) {
							if (valueData.Value1.Value >= dMin && valueData.Value1.Value <= dMax) {
								bChk = true;
							}

							// With Symbol1 and Symbol2 both 2, Value1 must be strictly below
							// Value2. For example, 5 and 5 gives 5 >= 5, which is rejected.
							if (valueData.Symbol1 == 2 && valueData.Symbol2 == 2 &&
								valueData.Value1.Type == 0 && valueData.Value2.Type == 0) {
								if (valueData.Value1.Value >= valueData.Value2.Value) {
									bChk = false;
								}
							}
							// With both symbols 3, equal bounds are allowed: Value1 = 5 and Value2
							// = 5 passes, while 6 and 5 fails because 6 > 5.
							if (valueData.Symbol1 == 3 && valueData.Symbol2 == 3 &&
								valueData.Value1.Type == 0 && valueData.Value2.Type == 0) {
								if (valueData.Value1.Value > valueData.Value2.Value) {
									bChk = false;
								}
							}
							// The mixed pairs 3/2 and, below, 2/3 both need Value1 strictly less
							// than Value2, just like the 2/2 pair.
							if (valueData.Symbol1 == 3 && valueData.Symbol2 == 2 &&
								valueData.Value1.Type == 0 && valueData.Value2.Type == 0) {
								if (valueData.Value1.Value >= valueData.Value2.Value) {
									bChk = false;
								}
							}
							if (valueData.Symbol1 == 2 && valueData.Symbol2 == 3 &&
								valueData.Value1.Type == 0 && valueData.Value2.Type == 0) {
								if (valueData.Value1.Value >= valueData.Value2.Value) {
									bChk = false;
								}
							}
						} else if (valueData.Value1.Id < CommonData.TP_HENSU_NUM) {
							// A variable reference is only checked against the upper limit of
							// TP_HENSU_NUM. Its value is not range-checked.
							bChk = true;
						}

						// All three item types share error number 103 and the same message; only
						// the returned code tells the timer, counter and serial cases apart.
						if (bChk == false) {
                            if (programData.selItemOnItem1.nType == 10) {//タイマー
                                G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                                err.Err_No = 103;
                                err.Err_Messege = this.FindResource("ON条件 数値設定が正しくありません。").ToString();
								g_Err_Program.Err[0].err.Add(err);
								g_Err_Program.Err[0].Set_Err_Message_Ene(true);
								listErrType.Add(3);
							}
                            else if (programData.selItemOnItem1.nType == 11) {//カウンター
                                G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                                err.Err_No = 103;
                                err.Err_Messege = this.FindResource("ON条件 数値設定が正しくありません。").ToString();
								g_Err_Program.Err[0].err.Add(err);
								g_Err_Program.Err[0].Set_Err_Message_Ene(true);
								listErrType.Add(6);
							}
							else if (programData.selItemOnItem1.nType == 13) {//シリアル
                                G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                                err.Err_No = 103;
                                err.Err_Messege = this.FindResource("ON条件 数値設定が正しくありません。").ToString();
								g_Err_Program.Err[0].err.Add(err);
								g_Err_Program.Err[0].Set_Err_Message_Ene(true);
								listErrType.Add(11);
							}
						}
						else if (bChk == true) {
							// Value2 is only examined once Value1 has passed, so each ON item
							// yields at most one range error. The symbol-order rules above are not
							// run again for Value2.
							bChk = false;
							if (valueData.Value2.Type == 0) {
								// Value2 uses the same dMin..dMax range that was chosen for the
								// item type above.
								if (valueData.Value2.Value >= dMin && valueData.Value2.Value <= dMax) {
									bChk = true;
								}
							} else if (valueData.Value2.Id < CommonData.TP_HENSU_NUM) {
								bChk = true;
							}
							if (bChk == false) {
                                // These additions mirror the Value1 failure branch, with codes 3,
                                // 6 and 11 per type.
                                if (programData.selItemOnItem1.nType == 10) {//タイマー
                                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                                    err.Err_No = 103;
                                    err.Err_Messege = this.FindResource("ON条件 数値設定が正しくありません。").ToString();
                                    g_Err_Program.Err[0].err.Add(err);
                                    g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                                    listErrType.Add(3);
                                }
                                else if (programData.selItemOnItem1.nType == 11) {//カウンター
                                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                                    err.Err_No = 103;
                                    err.Err_Messege = this.FindResource("ON条件 数値設定が正しくありません。").ToString();
									g_Err_Program.Err[0].err.Add(err);
									g_Err_Program.Err[0].Set_Err_Message_Ene(true);
									listErrType.Add(6);
								}
								else if (programData.selItemOnItem1.nType == 13) {//シリアル
                                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                                    err.Err_No = 103;
                                    err.Err_Messege = this.FindResource("ON条件 数値設定が正しくありません。").ToString();
                                    g_Err_Program.Err[0].err.Add(err);
									g_Err_Program.Err[0].Set_Err_Message_Ene(true);
									listErrType.Add(11);
								}
							}
						}
					}
				}
				else if (programData.selItemOnItem1.nType == 15) {//バーコード
					// A barcode item (type 15) holds a BarcodeData whose two values share the
					// D_MIN_BARCODE..D_MAX_BARCODE range. No ordering rule links the two values
					// here.
					bool bChk = false;
					if (programData.selItemOnItem1.nData.GetType().Name == "BarcodeData") {
                        BarcodeData barcodeData = (BarcodeData)programData.selItemOnItem1.nData;
						
						// A literal Value1 needs the barcode range, and a variable reference needs
						// an Id below TP_HENSU_NUM. Any failure gives error 103 and code 14.
						if (barcodeData.Value1.Type == 0) {
							if (barcodeData.Value1.Value >= Common.D_MIN_BARCODE && barcodeData.Value1.Value <= Common.D_MAX_BARCODE) {
								bChk = true;
							}
						} else if (barcodeData.Value1.Id < CommonData.TP_HENSU_NUM) {
							bChk = true;
						}

						if (bChk == false) {
                            G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                            err.Err_No = 103;
                            err.Err_Messege = this.FindResource("ON条件 数値設定が正しくありません。").ToString();
                            g_Err_Program.Err[0].err.Add(err);
							g_Err_Program.Err[0].Set_Err_Message_Ene(true);
							listErrType.Add(14);
						}
						else if (bChk == true) {
							// As with ValueData, Value2 is only checked after Value1 has passed,
							// so at most one barcode error is recorded.
							bChk = false;
							if (barcodeData.Value2.Type == 0) {
								if (barcodeData.Value2.Value >= Common.D_MIN_BARCODE && barcodeData.Value2.Value <= Common.D_MAX_BARCODE) {
									bChk = true;
								}
							} else if (barcodeData.Value2.Id < CommonData.TP_HENSU_NUM) {
								bChk = true;
							}

							if (bChk == false) {
                                G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                                err.Err_No = 103;
                                err.Err_Messege = this.FindResource("ON条件 数値設定が正しくありません。").ToString();
                                g_Err_Program.Err[0].err.Add(err);
								g_Err_Program.Err[0].Set_Err_Message_Ene(true);
								listErrType.Add(14);
							}
						}
					}
				}
				else if (programData.selItemOnItem1.nType == 0) {
                    // Type 0 means no ON condition was chosen, which gives error 101 and code 16.
                    // Item types not named in this chain, such as 5 or 12, pass without any
                    // content check.
                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                    err.Err_No = 101;
                    err.Err_Messege = this.FindResource("ON条件が設定されていません。").ToString();
                    g_Err_Program.Err[0].err.Add(err);
					g_Err_Program.Err[0].Set_Err_Message_Ene(true);
					listErrType.Add(16);
				}

				// This block runs even when the checks above already failed, so an item can
				// collect both a setting error and a version error.
				if (Common.g_CTVer[0] < 1.2) {
					bool bCheck = false;
					string strErrItem = "";

					// On controllers older than 1.2, a Not value of 2 and an Ether reference in
					// Value1 (Type 3 or 4) are each reported. Both use code 11 whatever the item
					// type is, and only Value1's Type is examined.
					if (programData.selItemOnItem1.nData.GetType().Name == "ValueData") {
                        ValueData valueData = (ValueData)programData.selItemOnItem1.nData;
						if (valueData.Not == 2) {
							G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

							err.Err_No = 103;
							err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("Not").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
							g_Err_Program.Err[0].err.Add(err);
							g_Err_Program.Err[0].Set_Err_Message_Ene(true);
							listErrType.Add(11);
						}
						if (valueData.Value1.Type == 3 || valueData.Value1.Type == 4) {
							G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

							err.Err_No = 103;
							err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("Ether変数").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
							g_Err_Program.Err[0].err.Add(err);
							g_Err_Program.Err[0].Set_Err_Message_Ene(true);
							listErrType.Add(11);
						}
					}

					// Item types 31 to 34 exist only on 1.2 and later controllers. The switch
					// picks the message for the item, and the single entry is then added at the
					// check below.
					switch (programData.selItemOnItem1.nType) {
                        case 34://シリアル切り出し失敗
							bCheck = true;
							strErrItem = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("シリアル切り出し失敗").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
							break;
                        case 33://バーコード切り出し失敗
							bCheck = true;
							strErrItem = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("バーコード切り出し失敗").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
                            break;
                        case 31:		//シリアル受信
							bCheck = true;
							strErrItem = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("シリアル受信").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
                            break;
						
						case 32:		//ログエラー	
							bCheck = true;
							strErrItem = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("ログエラー").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
							break;
                    }

                    // bCheck is set only by a matching case, so types outside 31 to 34 add nothing
                    // here. A match adds error 103 with code 16.
                    if (bCheck) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                        err.Err_No = 103;
                        err.Err_Messege = strErrItem;
                        g_Err_Program.Err[0].err.Add(err);
                        g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                        listErrType.Add(16);
                    }
                }
				
				// The connective and ON condition 2 must be set together. A connective without
				// condition 2 gives error 104 and code 21, and condition 2 without a connective
				// gives error 105 and code 20. Leaving both unset is accepted.
				if (programData.selItemOnConnect.nType != 0) {
					if (programData.selItemOnItem2.nType == 0) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 104;
                        err.Err_Messege = this.FindResource("ON条件2が設定されていません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(21);
					}
				}
				else if (programData.selItemOnConnect.nType == 0 && programData.selItemOnItem2.nType != 0) {
                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                    err.Err_No = 105;
                    err.Err_Messege = this.FindResource("さらに/または が設定されていません。").ToString();
                    g_Err_Program.Err[0].err.Add(err);
					g_Err_Program.Err[0].Set_Err_Message_Ene(true);
					listErrType.Add(20);
				}

				// ON condition 2 gets only the on/off check, using the same type set and the same
				// 1-or-2 rule as condition 1. Its numeric types 10, 11, 13 and 15 are not
				// range-checked here.
				if (programData.selItemOnItem2.nType == 1 || programData.selItemOnItem2.nType == 2 ||
					 programData.selItemOnItem2.nType == 3 || programData.selItemOnItem2.nType == 4 ||
					 programData.selItemOnItem2.nType == 6 || programData.selItemOnItem2.nType == 7 ||
					 programData.selItemOnItem2.nType == 8 || programData.selItemOnItem2.nType == 9)
                {
					bool bChk = false;
					if (programData.selItemOnItem2.nData.GetType().Name == "Int32") {
						if ((Int32)programData.selItemOnItem2.nData == 1 ||
							(Int32)programData.selItemOnItem2.nData == 2) {
							bChk = true;
						}						
					}
					
					if (bChk == false) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 106;
                        err.Err_Messege = this.FindResource("ON条件2のONOFFが設定されていません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(21);
					}
				}
				
				// Situation type 2 adds a count value, checked against the counter range or the
				// variable limit. Failure gives error 107 and code 28.
				if (programData.selItemOnSituation.nType == 2) {
					bool bChk = false;
					//カウンタ数値
					if (programData.nCountNum.Type == 0) {
						if (Common.D_MIN_COUNTER <= programData.nCountNum.Value && programData.nCountNum.Value <= Common.D_MAX_COUNTER) {
							bChk = true;
						}
					} else if (programData.nCountNum.Id < CommonData.TP_HENSU_NUM) {
						bChk = true;
					}

					if (bChk == false) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 107;
                        err.Err_Messege = this.FindResource("カウントすると 数値設定が正しくありません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(28);
					}

					// This version check tests Types 3 and 4 independently of the range result, so
					// an Ether reference on an old controller can add a second code 28.
					if (Common.g_CTVer[0] < 1.2 && (programData.nCountNum.Type == 3 || programData.nCountNum.Type == 4)) {
						G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

						err.Err_No = 107;
						err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("Ether変数").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
						g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(28);
					}
				}

				//待ち時間
				bool bChkTime1 = false;
				// dTime1 is always evaluated, but a failure is only reported for situation types
				// 0, 1 and 2. Any other situation value lets an invalid wait time pass silently.
				if (programData.dTime1.Type == 0) {
					if (Common.D_MIN_TIMER <= programData.dTime1.Value && programData.dTime1.Value <= Common.D_MAX_TIMER) {
						bChkTime1 = true;
					}
				} else if (programData.dTime1.Id < CommonData.TP_HENSU_NUM) {
					bChkTime1 = true;
				}

				// The situation picks the code for the same error 108: type 2 gives 31, type 0
				// gives 24, and type 1 gives 26.
				if (bChkTime1 == false) {
					if (programData.selItemOnSituation.nType == 2) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 108;
                        err.Err_Messege = this.FindResource("待ち時間 数値設定が正しくありません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(31);
					} else if (programData.selItemOnSituation.nType == 0) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 108;
                        err.Err_Messege = this.FindResource("待ち時間 数値設定が正しくありません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(24);
					} else if (programData.selItemOnSituation.nType == 1) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 108;
                        err.Err_Messege = this.FindResource("待ち時間 数値設定が正しくありません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(26);
					}
				}
				// For the wait time only Type 4 is treated as an Ether reference, whereas the
				// count value above also checks Type 3. The code follows the same situation
				// mapping as the range error.
				if (Common.g_CTVer[0] < 1.2 && programData.dTime1.Type == 4) {
					if (programData.selItemOnSituation.nType == 2) {
						G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

						err.Err_No = 108;
						err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("Ether変数").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
						g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(31);
					} else if (programData.selItemOnSituation.nType == 0) {
						G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

						err.Err_No = 108;
						err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("Ether変数").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
						g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(24);
					} else if (programData.selItemOnSituation.nType == 1) {
						G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

						err.Err_No = 108;
						err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("Ether変数").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
						g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(26);
					}
				}

				// OFF condition 1 uses a different on/off type set from the ON side: 2, 3, 4, 5,
				// 6, 8, 12, 13, 16 and 17. Its nData must also be a boxed Int32 1 or 2, otherwise
				// error 110 and code 32 are added.
				if (programData.selItemOffItem1.nType == 2 || programData.selItemOffItem1.nType == 3 ||
					programData.selItemOffItem1.nType == 4 || programData.selItemOffItem1.nType == 6 ||
					programData.selItemOffItem1.nType == 8 || programData.selItemOffItem1.nType == 13 ||
					programData.selItemOffItem1.nType == 12 || programData.selItemOffItem1.nType == 5 ||
					programData.selItemOffItem1.nType == 16 || programData.selItemOffItem1.nType == 17) {
					bool bChk = false;
					if (programData.selItemOffItem1.nData.GetType().Name == "Int32") {
						if ((Int32)programData.selItemOffItem1.nData == 1 ||
							(Int32)programData.selItemOffItem1.nData == 2) {
							bChk = true;
						}						
					}

					if (bChk == false) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 110;
                        err.Err_Messege = this.FindResource("OFF条件1のONOFFが設定されていません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(32);
					}
				}

				// Types 16 and 17 also fall into the set above, so they can add an on/off error
				// and a dependency error in the same pass. Type 16 is only allowed when ON
				// condition 1 is a barcode (type 15).
				if (programData.selItemOffItem1.nType == 16) {
					if (programData.selItemOnItem1.nType != 15) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 112;
                        err.Err_Messege = this.FindResource("ON条件で「バーコード」を使用した場合にみ設定できます。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(32);
					}
				} else if (programData.selItemOffItem1.nType == 17) {	//シリアル受信
					// Type 17 is only allowed when ON condition 1 is type 13, 18, 19, 20, 31 or
					// 34, or when its signal name contains "SER" (a case-sensitive match). The
					// name is only read after every type comparison has failed.
					if (programData.selItemOnItem1.nType != 13 &&
						programData.selItemOnItem1.nType != 18 &&
						programData.selItemOnItem1.nType != 20 &&
						programData.selItemOnItem1.nType != 19 &&
						programData.selItemOnItem1.nType != 34 &&
						programData.selItemOnItem1.nType != 31 &&
						programData.selItemOnItem1.signalitem.strName.Contains("SER") == false) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 113;
                        err.Err_Messege = this.FindResource("ON条件で「シリアル」を使用した場合にみ設定できます。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(32);
					}
				} else if (programData.selItemOffItem1.nType == 9) {
					// Type 9 is a timed OFF condition using dTime2. Its lower limit is
					// D_MIN_OFFTIME while its upper limit is the timer maximum, and failure gives
					// error 115 and code 34.
					bool bChk = false;
					if (programData.dTime2.Type == 0) {
						if (Common.D_MIN_OFFTIME <= programData.dTime2.Value && programData.dTime2.Value <= Common.D_MAX_TIMER) {
							bChk = true;
						}
					} else if (programData.dTime2.Id < CommonData.TP_HENSU_NUM) {
						bChk = true;
					}

					if (bChk == false) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 115;
                        err.Err_Messege = this.FindResource("OFF条件1 時間 数値の値が不正です。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(34);
					}
					// The Ether check stands on its own, so one bad dTime2 on an old controller
					// can add code 34 twice.
					if (Common.g_CTVer[0] < 1.2 && programData.dTime2.Type == 4) {
						G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

						err.Err_No = 115;
						err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("Ether変数").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
						g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(34);
					}
				} else if (programData.selItemOffItem1.nType == 0) { // OFF条件なし
                    // No OFF condition 1 gives error 109 and code 32, the same code used by the
                    // other OFF condition 1 errors.
                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                    err.Err_No = 109;
                    err.Err_Messege = this.FindResource("OFF条件1が設定されていません。").ToString();
                    g_Err_Program.Err[0].err.Add(err);
					g_Err_Program.Err[0].Set_Err_Message_Ene(true);
					listErrType.Add(32);
				}
				
				// The OFF connective follows the same pairing rule as the ON side. A connective
				// without condition 2 gives error 116 and code 42, and condition 2 without a
				// connective gives error 117 and code 41.
				if (programData.selItemOffConnect.nType != 0) {
					if (programData.selItemOffItem2.nType == 0) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 116;
                        err.Err_Messege = this.FindResource("OFF条件2が設定されていません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(42);
					}
				}
				else if (programData.selItemOffConnect.nType == 0 && programData.selItemOffItem2.nType != 0) {
                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                    err.Err_No = 117;
                    err.Err_Messege = this.FindResource("OFF条件 接続詞を設定してください。").ToString();
                    g_Err_Program.Err[0].err.Add(err);
					g_Err_Program.Err[0].Set_Err_Message_Ene(true);
					listErrType.Add(41);
				}
				
				// Only a timed OFF condition 2 (type 9) is validated, using dTime3 with the same
				// range as dTime2. Failure gives error 118 and code 44, and no on/off check is
				// made for OFF condition 2.
				if (programData.selItemOffItem2.nType == 9) {
					bool bChk = false;
					if (programData.dTime3.Type == 0) {
						if (Common.D_MIN_OFFTIME <= programData.dTime3.Value && programData.dTime3.Value <= Common.D_MAX_TIMER) {
							bChk = true;
						}
					} else if (programData.dTime3.Id < CommonData.TP_HENSU_NUM) {
						bChk = true;
					}

					if (bChk == false) {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

                        err.Err_No = 118;
                        err.Err_Messege = this.FindResource("OFF条件2 時間の設定が正しくありません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(44);
					}
					if (Common.g_CTVer[0] < 1.2 && programData.dTime3.Type == 4) {
						G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();

						err.Err_No = 118;
						err.Err_Messege = this.FindResource("【CTバージョン エラー】").ToString() + "「" + this.FindResource("Ether変数").ToString() + "」" + this.FindResource("はVer1.20以上のコントローラで使用可能です").ToString();
						g_Err_Program.Err[0].err.Add(err);
						g_Err_Program.Err[0].Set_Err_Message_Ene(true);
						listErrType.Add(44);
					}
				}
			}
			// An empty list means none of these checks failed. Otherwise the codes show which
			// fields failed, and the caller reads Err[0] for the matching messages.
			return listErrType;
		}
	}
}
