/*
 * Exchanges ASCII command frames with a connected device to upload and download the
 * multi-function, clock, free-logic and serial settings tables held in the static Common class.
 * Send methods turn table entries into fixed-width hex and decimal fields and send them in frames.
 * When Common.UpCont is set, most of them send the *_Read copies instead of the edited tables.
 * Read methods send a short request and take the reply lines from SendDataSingleRecieveAscii_Con
 * or the reply string from SendDataSingleRecieveAscii. They cut the replies into fixed-width
 * records and parse those into the matching *_Read tables. Nearly every method returns false when
 * the exchange fails, before any shared state is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace WelvaVia
{
    public partial class CtrlUsbDevice
    {
        /// <summary>
        /// Returns false only when the exchange fails. Malformed replies throw from Substring or
        /// Change instead of returning false.
        /// </summary>
        public bool Read_0GB()
        {
            bool flg = true;

            string snd_cmd = "";
            // Holds one string per reply line. k indexes the current line, and i indexes the
            // 72-character record within it.
            List<string> cmd_memory_Uni = new List<string>();
            List<string> Data_Memory = new List<string>();

            int i = 0;
            int k = 0;
            //0GB IN-OUT-FLG読込み

            snd_cmd = "0GB" + "\r\n";
            if (!SendDataSingleRecieveAscii_Con(snd_cmd, 4, ref cmd_memory_Uni))
            {
                flg = false;
                return flg;
            }
            for (int j = 0; j < Common.Multi_NUM * 2 + 2; j++)
            {
                // Seven 72-character records fill a line, so after i reaches 7 the cursor wraps to
                // the start of the next reply line.
                if (i == 7)
                {
                    i = 0;
                    k++;
                }

                // Caps the list at 130 entries, whatever Multi_NUM*2+2 allows.
                if (Data_Memory.Count == 130)
                {
                    break;
                }
                if (Data_Memory.Count == 128)
                {
                    Data_Memory.Add(cmd_memory_Uni[k].Substring(144, 16));
                }
                else if (Data_Memory.Count == 129)
                {
                    Data_Memory.Add(cmd_memory_Uni[k].Substring(160, 16));
                }
                else
                {
                    // Ordinary record at offset i*72. For example, i=3 takes characters 216..287
                    // of line k.
                    Data_Memory.Add(cmd_memory_Uni[k].Substring(i * 72, 72));
                }

                i++;
            }

            bool[] work_lst = new bool[4];
            int[] work_int = new int[Common.Multi_NUM];
            int[] work_int2 = new int[Common.Multi_NUM];

            // The two 16-character trailer entries are expanded by Change into Multi_NUM integers
            // each: the first feeds EneDisa and the second ANDOR.
            work_int = Change(Data_Memory[128], Common.Multi_NUM);
            work_int2 = Change(Data_Memory[129], Common.Multi_NUM);
            for (int j = 0; j < Common.Multi_NUM; j++)
            {
                Common.g_Func_Multi_Read[j].EneDisa = work_int[j];
                Common.g_Func_Multi_Read[j].ANDOR = work_int2[j];
                // Each record holds 4 characters of input bits, then 4 of output bits, then 64 of
                // flag bits. Multi_Change3 expands a slice into as many booleans as the count
                // given. Record j supplies the radio-button states.
                work_lst = Multi_Change3(Data_Memory[j].Substring(0, 4), Common.IN_NUM);
                for (int h = 0; h < Common.IN_NUM; h++)
                {
                    if(work_lst[h])
                    {
                        Common.g_Func_Multi_Read[j].Data_IN[h].Func_multi_select_row_Rbtn1_Check = true;
                    }
                    else
                    {
                        Common.g_Func_Multi_Read[j].Data_IN[h].Func_multi_select_row_Rbtn1_Check = false;
                    }
                }
                // The record Multi_NUM places later supplies the checkbox states of the inputs.
                work_lst = Multi_Change3(Data_Memory[j + Common.Multi_NUM].Substring(0, 4), Common.IN_NUM);
                for (int h = 0; h < Common.IN_NUM; h++)
                {
                    Common.g_Func_Multi_Read[j].Data_IN[h].Func_multi_select_row_Cbox1_Check = work_lst[h];
                }
                work_lst = Multi_Change3(Data_Memory[j].Substring(4, 4), Common.OUT_NUM);
                for (int h = 0; h < Common.OUT_NUM; h++)
                {
                    if (work_lst[h])
                    {
                        Common.g_Func_Multi_Read[j].Data_OUT[h].Func_multi_select_row_Rbtn1_Check = true;
                    }
                    else
                    {
                        Common.g_Func_Multi_Read[j].Data_OUT[h].Func_multi_select_row_Rbtn1_Check = false;
                    }
                }
                // The output and flag checkbox states come from record j + 64.
                work_lst = Multi_Change3(Data_Memory[j + 64].Substring(4, 4), Common.OUT_NUM);
                for (int h = 0; h < Common.OUT_NUM; h++)
                {
                    Common.g_Func_Multi_Read[j].Data_OUT[h].Func_multi_select_row_Cbox1_Check = work_lst[h];
                }
                work_lst = Multi_Change3(Data_Memory[j].Substring(8, 64), Common.FLG_NUM);
                for (int h = 0; h < Common.FLG_NUM; h++)
                {
                    if (work_lst[h])
                    {
                        Common.g_Func_Multi_Read[j].Data_FLG[h].Func_multi_select_row_Rbtn1_Check = true;
                    }
                    else
                    {
                        Common.g_Func_Multi_Read[j].Data_FLG[h].Func_multi_select_row_Rbtn1_Check = false;
                    }
                }
                work_lst = Multi_Change3(Data_Memory[j + 64].Substring(8, 64), Common.FLG_NUM);
                for (int h = 0; h < Common.FLG_NUM; h++)
                {
                    Common.g_Func_Multi_Read[j].Data_FLG[h].Func_multi_select_row_Cbox1_Check = work_lst[h];
                }
            }
            return flg;
        }

        /// <summary>
        /// Uploads the clock table in 0CF frames holding 25 entries of 20 characters each. j starts
        /// at 1 and is reset to 0 just before j++, so each frame counts 1..25. For example, i=0..24
        /// fill the first frame, which is sent at i=24, and i=25 starts the second frame.
        /// </summary>
        public bool Send_0CF()
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";
            int j = 1;
            int Work_Week_Int;
            int Work_Year_Int;
            List<string> cmd_memory = new List<string>();
            snd_cmd = "0CF";


            List<Common.G_Func_Clock> Work_Clock = new List<Common.G_Func_Clock>();
            // UpCont false sends the edited g_Func_Clock list, and true sends g_Func_Clock_Read as
            // read from the device.
            if (Common.UpCont == false)
            {
                Work_Clock = Common.g_Func_Clock;
            }
            else
            {
                Work_Clock = Common.g_Func_Clock_Read;
            }

            for (int i = 0; i < Common.Clock_NUM; i++)
            {
                // Keeps the last two digits of the year's decimal text: 2024 gives "24" and then
                // 24. The year needs at least four digits, or Substring throws.
                Work_Year_Int = Convert.ToInt32(Work_Clock[i].Calender_Data.Year.ToString().Substring(2,2));
                // Concatenates the seven day values from Saturday down to Sunday and parses them
                // as base 2, so each must be 0 or 1. Example: with Friday and Monday set,
                // "0100010" is 34, which is sent as "22".
                Work_Week_Int = Convert.ToInt32(Work_Clock[i].EveryWeek_Data.Satadenisday.ToString() + Work_Clock[i].EveryWeek_Data.Friday.ToString() + Work_Clock[i].EveryWeek_Data.Thurseday.ToString() + Work_Clock[i].EveryWeek_Data.Widonisday.ToString() + Work_Clock[i].EveryWeek_Data.Thuseday.ToString() + Work_Clock[i].EveryWeek_Data.Manday.ToString() + Work_Clock[i].EveryWeek_Data.Sunday.ToString(), 2);

                // Entry layout: 3-hex index, enable, type, then year, month, day, hour and minute
                // as two decimal digits each, then MyHour, num and week as one hex digit each,
                // then the 2-hex weekday mask. Any value wider than its field lengthens the entry
                // and shifts every later field.
                snd_cmd = snd_cmd + (i).ToString("X3") + Work_Clock[i].EneDisa.ToString("X1") + Work_Clock[i].Type.ToString("X1") + Work_Year_Int.ToString("D2") + Work_Clock[i].Calender_Data.Month.ToString("D2") + Work_Clock[i].Calender_Data.Day.ToString("D2") +
                                          Work_Clock[i].HourMin_Data.Hour.ToString("D2") + Work_Clock[i].HourMin_Data.Min.ToString("D2") + Work_Clock[i].MyHour.ToString("X1") + Work_Clock[i].Xweek_Data.num.ToString("X1") + Work_Clock[i].Xweek_Data.week.ToString("X1") + Work_Week_Int.ToString("X2");

                // A frame is closed after its 25th entry, or at the last entry even if it holds
                // fewer.
                if (j == 25 || i == Common.Clock_NUM - 1)
                {
                    if (i == Common.Clock_NUM - 1)
                    {
                        // Only the final frame is padded with 'F' characters, to at least 497.
                        snd_cmd = snd_cmd.PadRight(497, 'F');
                        snd_cmd += "\r\n";
                    }
                    else 
                    {
                        snd_cmd += "\r\n";
                    }
                    
                    cmd_memory.Add(snd_cmd);
                    // A failed exchange aborts at once. Frames already sent are not undone.
                    if (!SendDataSingleRecieveAscii(snd_cmd, 498, ref rcv_dat))
                    {
                        flg = false;
                        return flg;
                    }
                    j = 0;
                    snd_cmd = "0CF";
                }
                j++;
            }

            return flg;
        }
        /// <summary>
        /// Downloads the clock table into g_Func_Clock_Read. Each reply line holds 30 records of 17
        /// characters, whose layout is the Send_0CF entry without its 3-character index.
        /// </summary>
        public bool Read_0CE()
        {
            bool flg = true;

            string snd_cmd = "";
            List<string> cmd_memory_Uni = new List<string>();
            List<string> Data_Memory = new List<string>();

            int i = 0;
            int k = 0;

            snd_cmd = "0CE" + "\r\n";
            if (!SendDataSingleRecieveAscii_Con(snd_cmd, 4, ref cmd_memory_Uni))
            {
                flg = false;
                return flg;
            }

            for (int j = 0; j < Common.Clock_NUM; j++)
            {
                if (i == 30)
                {
                    i = 0;
                    k++;
                }

                if (Data_Memory.Count == 256)
                {
                    break;
                }
                Data_Memory.Add(cmd_memory_Uni[k].Substring(i * 17, 17));
                i++;
            }

            bool[] Work_Bit_Lst = new bool[8];
            for (int h = 0; h < Common.Clock_NUM; h++)
            {
                // Enable, type, MyHour, num and week are hex digits. Year, month, day, hour and
                // minute are decimal pairs.
                Common.g_Func_Clock_Read[h].EneDisa = Convert.ToInt32(Data_Memory[h].Substring(0, 1), 16);
                Common.g_Func_Clock_Read[h].Type = Convert.ToInt32(Data_Memory[h].Substring(1, 1), 16);
                Common.g_Func_Clock_Read[h].Calender_Data.Year = Convert.ToInt32(Data_Memory[h].Substring(2, 2));
                // Maps the two-digit year into the 2000s: "24" becomes 2024.
                Common.g_Func_Clock_Read[h].Calender_Data.Year = Common.g_Func_Clock_Read[h].Calender_Data.Year + 2000;
                Common.g_Func_Clock_Read[h].Calender_Data.Month = Convert.ToInt32(Data_Memory[h].Substring(4, 2));
                Common.g_Func_Clock_Read[h].Calender_Data.Day = Convert.ToInt32(Data_Memory[h].Substring(6, 2));
                Common.g_Func_Clock_Read[h].HourMin_Data.Hour = Convert.ToInt32(Data_Memory[h].Substring(8, 2));
                Common.g_Func_Clock_Read[h].HourMin_Data.Min = Convert.ToInt32(Data_Memory[h].Substring(10, 2));
                Common.g_Func_Clock_Read[h].MyHour = Convert.ToInt32(Data_Memory[h].Substring(12, 1), 16);
                Common.g_Func_Clock_Read[h].Xweek_Data.num = Convert.ToInt32(Data_Memory[h].Substring(13, 1), 16);
                Common.g_Func_Clock_Read[h].Xweek_Data.week = Convert.ToInt32(Data_Memory[h].Substring(14, 1), 16);
                // Expands the two hex characters of the weekday mask into 8 booleans. Index 0
                // feeds Sunday and index 6 feeds Saturday.
                Work_Bit_Lst = Multi_Change3(Data_Memory[h].Substring(15, 2), 8);
                Common.g_Func_Clock_Read[h].EveryWeek_Data.Satadenisday = Convert.ToInt32(Work_Bit_Lst[6]);
                Common.g_Func_Clock_Read[h].EveryWeek_Data.Friday = Convert.ToInt32(Work_Bit_Lst[5]);
                Common.g_Func_Clock_Read[h].EveryWeek_Data.Thurseday = Convert.ToInt32(Work_Bit_Lst[4]);
                Common.g_Func_Clock_Read[h].EveryWeek_Data.Widonisday = Convert.ToInt32(Work_Bit_Lst[3]);
                Common.g_Func_Clock_Read[h].EveryWeek_Data.Thuseday = Convert.ToInt32(Work_Bit_Lst[2]);
                Common.g_Func_Clock_Read[h].EveryWeek_Data.Manday = Convert.ToInt32(Work_Bit_Lst[1]);
                Common.g_Func_Clock_Read[h].EveryWeek_Data.Sunday = Convert.ToInt32(Work_Bit_Lst[0]);
                // Throws for an impossible date, such as month 0 or 30 February, and the exception
                // leaves this method. "dddd" gives the weekday name in the current culture.
                DateTime dt = new DateTime(Common.g_Func_Clock_Read[h].Calender_Data.Year, Common.g_Func_Clock_Read[h].Calender_Data.Month, Common.g_Func_Clock_Read[h].Calender_Data.Day);
                Common.g_Func_Clock_Read[h].Calender_Data.Week = dt.ToString("dddd");
                // Derives MyYear and MyMonth from Type: 0 gives 0/0, 1 gives 1/0, 2 gives 0/1 and
                // 6 gives 1/1. Any other type leaves both values as they were.
                if (Common.g_Func_Clock_Read[h].Type == 0)
                {
                    Common.g_Func_Clock_Read[h].Calender_Data.MyYear = 0;
                    Common.g_Func_Clock_Read[h].Calender_Data.MyMonth = 0;
                }
                else if (Common.g_Func_Clock_Read[h].Type == 1)
                {
                    Common.g_Func_Clock_Read[h].Calender_Data.MyYear = 1;
                    Common.g_Func_Clock_Read[h].Calender_Data.MyMonth = 0;
                }
                else if (Common.g_Func_Clock_Read[h].Type == 2)
                {
                    Common.g_Func_Clock_Read[h].Calender_Data.MyYear = 0;
                    Common.g_Func_Clock_Read[h].Calender_Data.MyMonth = 1;
                }
                else if (Common.g_Func_Clock_Read[h].Type == 6)
                {
                    Common.g_Func_Clock_Read[h].Calender_Data.MyYear = 1;
                    Common.g_Func_Clock_Read[h].Calender_Data.MyMonth = 1;
                }
            }
            return flg;
        }
        /// <summary>
        /// Uploads each free-logic entry as its own 0XF frame: a 2-hex entry number, the enable
        /// digit, then one token per button, closed by '#' and CRLF. Returns false on a failed
        /// exchange or when a frame grows past 500 characters.
        /// </summary>
        public bool Send_0XF()
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";
            List<int> Btn_ID = new List<int>();
            List<string> cmd_memory = new List<string>();
            List<Common.G_Func_Free> Work_lst = new List<Common.G_Func_Free>();
            if (Common.UpCont == false)
            {
                Work_lst = Common.g_Func_Free;
            }
            else
            {
                Work_lst = Common.g_Func_Free_Read;
            }
            for (int j = 0; j < Common.Free_NUM; j++)
            {
                Btn_ID.Clear();
                snd_cmd = "0XF";
                snd_cmd += j.ToString("X2");
                snd_cmd += Work_lst[j].EneDisa.ToString("X1");
                // An entry with an empty Btn list sends no frame at all.
                for (int i = 0; i < Work_lst[j].Btn.Count; i++)
                {
                    // A "-" button ends the expression early, and the frame is sent with the
                    // tokens built so far. If it is the first button, the frame holds only the
                    // number and the enable digit.
                    if (Work_lst[j].Btn[i].Name == "-")
                    {
                        snd_cmd += "#";
                        snd_cmd += "\r\n";
                        cmd_memory.Add(snd_cmd);
                        if (!SendDataSingleRecieveAscii(snd_cmd, snd_cmd.Length, ref rcv_dat))
                        {
                            flg = false;
                            return flg;
                        }
                        break;
                    }

                    // Tag selects the token. Tag 0 sends a signal as a 2-hex kind plus a 4-hex
                    // number. Tag 1 sends V or W for ON or OFF, tag 2 sends T or U for AND or OR,
                    // and tag 3 sends Z. Other tags are parentheses, sent as X or Y followed by
                    // Tag-9 in two hex digits.
                    switch (Work_lst[j].Btn[i].Tag)
                    {
                        case 0:
                            snd_cmd += Work_lst[j].Btn[i].Tag_kind.ToString("X2");
                            snd_cmd += Work_lst[j].Btn[i].Tag_Num.ToString("X4");

                            break;

                        case 1:
                            
                            if (Work_lst[j].Btn[i].ONOFF == 1)
                            {
                                snd_cmd += "V";
                            }
                            else
                            {
                                snd_cmd += "W";
                            }

                            break;

                        case 2:
                            if (Work_lst[j].Btn[i].ANDOR == 1)
                            {
                                snd_cmd += "T";
                            }
                            else
                            {
                                snd_cmd += "U";
                            }
                            break;
                        case 3:
                            snd_cmd += "Z";
                            break;
                        default:
                            if (Work_lst[j].Btn[i].Name == "(")
                            {
                                Btn_ID.Add(Work_lst[j].Btn[i].Tag);
                                // Example: a "(" button with Tag 12 becomes "X03". Read_0XH adds
                                // the 9 back.
                                snd_cmd += "X" + ((Convert.ToInt32(Work_lst[j].Btn[i].Tag) - 9).ToString("X2"));
                            }
                            else
                            {
                                snd_cmd += "Y" + ((Convert.ToInt32(Work_lst[j].Btn[i].Tag) - 9).ToString("X2"));
                            }
                            break;

                    }
                    // Once the last button's token is appended, the frame is terminated and sent,
                    // and the entry is finished.
                    if (Work_lst[j].Btn.Count - 1 == i)
                    {
                        snd_cmd += "#";
                        snd_cmd += "\r\n";
                        cmd_memory.Add(snd_cmd);
                        if (!SendDataSingleRecieveAscii(snd_cmd, snd_cmd.Length, ref rcv_dat))
                        {
                            flg = false;
                            return flg;
                        }
                        break;
                    }
                    // The length is checked after each token. When it exceeds 500, the whole
                    // upload stops, and entries already sent remain on the device.
                    if (snd_cmd.Length > 500)
                    {
                        flg = false;
                        return flg;
                    }
                }
            }
            return flg;
        }
        /// <summary>
        /// Rebuilds g_Func_Free_Read[i].Btn from reply line i by parsing the tokens Send_0XF
        /// produces. Any exception, such as a short line, bad hex or a missing Btn element, is
        /// caught, logged and turned into false. Entries already parsed keep their new values.
        /// </summary>
        public bool Read_0XH()
        {
            bool flg = true;
            string snd_cmd = "";
            List<string> cmd_memory = new List<string>();
            int j = 0;

            int Work_int;
            snd_cmd = "0XH" + "\r\n";
            if (!SendDataSingleRecieveAscii_Con(snd_cmd, 4, ref cmd_memory))
            {
                flg = false;
                return flg;
            }
            int Work_num=0;
            int k = 0;
            try
            {
                for (int i = 0; i < Common.Free_NUM; i++)
                {
                    Console.WriteLine(i);
                    // A line starts directly with the enable digit, so the token cursor j begins
                    // at 1.
                    string Work_txt = cmd_memory[i];

                    Common.g_Func_Free_Read[i].EneDisa = Convert.ToInt32(Work_txt.Substring(0, 1), 16);

                    // k is the Btn position for the next button, and Work_num counts the Z tokens
                    // of this entry.
                    j = 1;
                    k = 0;
                    Work_int = 0;
                    Work_num = 0;
                    do
                    {

                        // X, Y and Z tokens insert new buttons at k. A signal token instead
                        // overwrites fields of the existing Btn[k] and Btn[k+1], so Btn must
                        // already hold elements there. Example: the line "1010005V#" gives enable
                        // 1, then signal kind 1 and number 5 in Btn[0], then ON in Btn[1], after
                        // which '#' ends the entry.
                        switch (Work_txt.Substring(j, 1))
                        {
                            case "X":
                                Work_int = Convert.ToInt32(Work_txt.Substring(j + 1, 2), 16);
                                j += 3;
                                Common.G_Func_Free_Data Work_Data3 = new Common.G_Func_Free_Data();
                                // Adds 9 to the 2-hex value to recover the tag: "X03" gives Tag
                                // 12.
                                Work_Data3.Tag = Work_int + 9;
                                Work_Data3.Name = "(";
                                Common.g_Func_Free_Read[i].Btn.Insert(k, Work_Data3);
                                k++;
                                break;
                            case "Y":
                                Work_int = Convert.ToInt32(Work_txt.Substring(j + 1, 2), 16);
                                j += 3;
                                Common.G_Func_Free_Data Work_Data4 = new Common.G_Func_Free_Data();
                                Work_Data4.Tag = Work_int + 9;
                                Work_Data4.Name = ")";
                                Common.g_Func_Free_Read[i].Btn.Insert(k, Work_Data4);
                                k++;
                                break;

                            case "Z":
                                j++;
                                Common.G_Func_Free_Data Work_Data5 = new Common.G_Func_Free_Data();
                                Work_Data5.Tag = 3;
                                // Ex_Tag numbers the Z buttons of an entry from 0 in the order
                                // they appear.
                                Work_Data5.Ex_Tag = Work_num;
                                Work_Data5.Name = "↲";
                                Common.g_Func_Free_Read[i].Btn.Insert(k, Work_Data5);
                                Work_num++;
                                k++;
                                break;

                            // Leaves j on '#', so the loop condition below sees it and stops.
                            case "#":
                                break;

                            default:
                                // One pass consumes a whole operand group: the 6-character signal,
                                // one ON/OFF character, any closing parentheses, and then either
                                // '#' or a T/U connective. Signal_Swich supplies the button name.
                                Common.g_Func_Free_Read[i].Btn[k].Tag_kind = Convert.ToInt32(Work_txt.Substring(j, 2), 16);
                                Common.g_Func_Free_Read[i].Btn[k].Tag_Num = Convert.ToInt32(Work_txt.Substring(j + 2, 4), 16);
                                Common.g_Func_Free_Read[i].Btn[k].Name = Signal_Swich(Common.g_Func_Free_Read[i].Btn[k].Tag_kind, Common.g_Func_Free_Read[i].Btn[k].Tag_Num);
                                Common.g_Func_Free_Read[i].Btn[k].Tag = 0;
                                k++;
                                j += 6;

                                // The character after the signal sets ONOFF and Tag_kind on the
                                // next button. Any character other than V or W leaves ONOFF
                                // unchanged, and the name is still taken from whatever ONOFF then
                                // holds. j++ skips that character either way.
                                if (Work_txt.Substring(j, 1) == "V")
                                {
                                    Common.g_Func_Free_Read[i].Btn[k].ONOFF = 1;
                                    Common.g_Func_Free_Read[i].Btn[k].Tag_kind = 2;
                                }
                                else if (Work_txt.Substring(j, 1) == "W")
                                {
                                    Common.g_Func_Free_Read[i].Btn[k].ONOFF = 0;
                                    Common.g_Func_Free_Read[i].Btn[k].Tag_kind = 1;
                                }
                                Common.g_Func_Free_Read[i].Btn[k].Tag = 1;
                                if (Common.g_Func_Free_Read[i].Btn[k].ONOFF == 1)
                                {
                                    Common.g_Func_Free_Read[i].Btn[k].Name = Common.main.MessageMake("ON").ToString();
                                }
                                else if (Common.g_Func_Free_Read[i].Btn[k].ONOFF == 0)
                                {
                                    Common.g_Func_Free_Read[i].Btn[k].Name = Common.main.MessageMake("OFF").ToString();
                                }

                                k++;
                                j++;
                                bool End_flg = false;
                                // Inserts a ")" button for each Y that follows. '#' sets End_flg,
                                // and any other character ends the scan with j on the connective.
                                while (true)
                                {
                                    if (Work_txt.Substring(j, 1) == "#")
                                    {
                                        End_flg = true;
                                        break;
                                    }
                                    else if (Work_txt.Substring(j, 1) == "Y")
                                    {
                                        Work_int = Convert.ToInt32(Work_txt.Substring(j + 1, 2), 16);
                                        j += 3;
                                        Common.G_Func_Free_Data Work_Data2 = new Common.G_Func_Free_Data();
                                        Work_Data2.Tag = Work_int + 9;
                                        Work_Data2.Name = ")";
                                        Common.g_Func_Free_Read[i].Btn.Insert(k, Work_Data2);
                                        k++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                // This break leaves the switch with j on '#', so the do-while
                                // condition ends the entry.
                                if (End_flg)
                                {
                                    break;
                                }
                                // Any character other than T is stored as OR.
                                if (Work_txt.Substring(j, 1) == "T")
                                {
                                    Common.g_Func_Free_Read[i].Btn[k].ANDOR = 1;
                                    Common.g_Func_Free_Read[i].Btn[k].Tag_kind = 2;
                                }
                                else
                                {
                                    Common.g_Func_Free_Read[i].Btn[k].ANDOR = 0;
                                    Common.g_Func_Free_Read[i].Btn[k].Tag_kind = 1;
                                }

                                Common.g_Func_Free_Read[i].Btn[k].Tag = 2;
                                if (Common.g_Func_Free_Read[i].Btn[k].ANDOR == 1)
                                {
                                    Common.g_Func_Free_Read[i].Btn[k].Name = Common.main.MessageMake("AND").ToString();
                                }
                                else
                                {
                                    Common.g_Func_Free_Read[i].Btn[k].Name = Common.main.MessageMake("OR").ToString();
                                }
                                k++;
                                j++;
                                break;
                        }

                    } while (Work_txt.Substring(j, 1) != "#" && Work_txt.Substring(j, 1) != "\r");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                flg = false;
            }
            return flg;
        }
        /// <summary>
        /// Uploads the serial table in 0DF frames numbered from 01. A frame is sent after every
        /// eighth iteration, and the loop runs Serial_NUM+6 times. For example, Serial_NUM=10 gives
        /// 16 iterations and frames at j=7 and j=15.
        /// </summary>
        public bool Send_0DF()
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";
            int i = 1;
            List<string> cmd_memory = new List<string>();
            snd_cmd = "0DF" + i.ToString("X2");
            for (int j = 0; j < Common.Serial_NUM + 6; j++)
            {
                if ( j < Common.Serial_NUM )
                {

                    // Record layout is 62 characters: enable 1, kind 2, number 4, command 50
                    // null-padded, clip enable 1, clip start 2, clip end 2. PadRight does not
                    // shorten, so a command longer than 50 characters widens the record.
                    snd_cmd = snd_cmd + Common.g_Func_Serial[j].EneDisa.ToString("X1") + Common.g_Func_Serial[j].Send_Signal_Tag_kind.ToString("X2") + Common.g_Func_Serial[j].Send_Signal_Tag_Num.ToString("X4") + Common.g_Func_Serial[j].Send_Command_Data.PadRight(50, '\0') + Common.g_Func_Serial[j].Clip_Ene.ToString("X1") + Common.g_Func_Serial[j].Clip_Start.ToString("X2") + Common.g_Func_Serial[j].Clip_End.ToString("X2");

                }
                else
                {
                    // Past Serial_NUM, the frame string as a whole is null-padded to at least 62
                    // characters.
                    snd_cmd = snd_cmd.PadRight(62, '\0');
                }
                if ((j + 1) % 8 == 0)
                {
                    cmd_memory.Add(snd_cmd);
                    snd_cmd += "\r\n";
                    // Each frame goes out with CRLF appended. A failure returns false, and frames
                    // already sent remain on the device.
                    if (!SendDataSingleRecieveAscii(snd_cmd, 502, ref rcv_dat))
                    {
                        flg = false;
                        return flg;
                    }
                    i++;
                    snd_cmd = "0DF" + i.ToString("X2");
                }
            }
            return flg;
        }
        /// <summary>
        /// Cuts every reply line into eight 62-character records in the Send_0DF layout and parses
        /// the first Serial_NUM of them into g_Func_Serial_Read. Each line must have at least 496
        /// characters, or Substring throws.
        /// </summary>
        public bool Read_0DG()
        {
            bool flg = true;
            string snd_cmd = "";
            List<string> cmd_memory = new List<string>();
            List<string> Data_Memory = new List<string>();
            
            snd_cmd = "0DG" + "\r\n";
            if (!SendDataSingleRecieveAscii_Con(snd_cmd, 4, ref cmd_memory))
            {
                flg = false;
                return flg;
            }
            for (int i = 0; i < cmd_memory.Count; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    Data_Memory.Add(cmd_memory[i].Substring(j * 62, 62));
                }
            }

            for (int i = 0; i < Data_Memory.Count; i++)
            {
                if(Common.Serial_NUM <= i)
                {
                    break;
                }
                Common.g_Func_Serial_Read[i].EneDisa = Convert.ToInt32(Data_Memory[i].Substring(0, 1), 16);
                Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind = Convert.ToInt32(Data_Memory[i].Substring(1, 2), 16);
                Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num = Convert.ToInt32(Data_Memory[i].Substring(3, 4), 16);
                Common.g_Func_Serial_Read[i].Send_Signal = Signal_Swich(Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind, Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num);
                // The 50-character command field has all of its null characters removed, which
                // strips the padding Send_0DF adds.
                string Send_Dat = Data_Memory[i].Substring(7, 50);
                Common.g_Func_Serial_Read[i].Send_Command_Data = Send_Dat.Replace("\0", "");
                Common.g_Func_Serial_Read[i].Clip_Ene = Convert.ToInt32(Data_Memory[i].Substring(57, 1), 16);
                Common.g_Func_Serial_Read[i].Clip_Start = Convert.ToInt32(Data_Memory[i].Substring(58, 2), 16);
                Common.g_Func_Serial_Read[i].Clip_End = Convert.ToInt32(Data_Memory[i].Substring(60, 2), 16);

                // The same kind and number also feed SignalItem_Convert, alongside the text from
                // Signal_Swich.
                Common.g_Func_Serial_Read[i].item_class.signalitem = SignalItem_Convert(Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind, Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num);
            }

            return flg;
        }

        /// <summary>
        /// Sends all serial-port settings in one 0DC frame through the Unicode helper. The fields
        /// are machine 2, speed 2, data bit, parity, stop bit and CRLF one hex digit each, then the
        /// timeout times ten in 4 hex, Err_ini 10, machine type 1, and maker, kind and model 20
        /// each. Example: a 3-second timeout becomes 30 and is sent as "001E".
        /// </summary>
        public bool Send_0DC()
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";
            Common.G_Func_Serial_Set Work_Set = new Common.G_Func_Serial_Set();
            if (Common.UpCont == false)
            {
                Work_Set = Common.g_Func_Serial_Set;
            }
            else
            {
                Work_Set = Common.g_Func_Serial_Set_Read;
            }
            snd_cmd = "0DC" + Work_Set.Machine_index.ToString("X2") + Work_Set.Speed_index.ToString("X2") + Work_Set.DataBit_index.ToString("X1") + Work_Set.ParityCheck_index.ToString("X1") + Work_Set.StopBit_index.ToString("X1") + Work_Set.CRLF_index.ToString("X1")
                                         + (Work_Set.TimeOut_sec * 10).ToString("X4") + Work_Set.Err_ini.PadRight(10, '\0') + Work_Set.Machine_type.ToString("X1") + Work_Set.MechaData.Maker.PadRight(20, '\0') + Work_Set.MechaData.Kind.PadRight(20, '\0') + Work_Set.MechaData.Model.PadRight(20, '\0');
            snd_cmd += "\r\n";
            if (!SendDataSingleRecieveUni(snd_cmd, 27, ref rcv_dat))
            {
                flg = false;
                return flg;
            }
            return flg;
        }
        /// <summary>
        /// Parses the 0DD reply at the offsets Send_0DC writes, starting after the 3-character
        /// command echo. The timeout uses integer division: "001F" is 31, which becomes 3.
        /// </summary>
        public bool Read_0DD()
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";
            snd_cmd = "0DD" + "\r\n";
            if (!SendDataSingleRecieveAscii(snd_cmd, 27, ref rcv_dat))
            {
                flg = false;
                return flg;
            }
            Common.g_Func_Serial_Set_Read.Machine_index = Convert.ToInt32(rcv_dat.Substring(3, 2), 16);
            Common.g_Func_Serial_Set_Read.Speed_index = Convert.ToInt32(rcv_dat.Substring(5, 2), 16);
            Common.g_Func_Serial_Set_Read.DataBit_index = Convert.ToInt32(rcv_dat.Substring(7, 1),16);
            Common.g_Func_Serial_Set_Read.ParityCheck_index = Convert.ToInt32(rcv_dat.Substring(8, 1), 16);
            Common.g_Func_Serial_Set_Read.StopBit_index = Convert.ToInt32(rcv_dat.Substring(9, 1), 16);
            Common.g_Func_Serial_Set_Read.CRLF_index = Convert.ToInt32(rcv_dat.Substring(10, 1), 16);
            Common.g_Func_Serial_Set_Read.TimeOut_sec = Convert.ToInt32(rcv_dat.Substring(11, 4), 16) / 10;
            Common.g_Func_Serial_Set_Read.Err_ini = rcv_dat.Substring(15, 10).Replace("\0","");
            // The machine type and the three 20-character names are parsed only from replies
            // longer than 30 characters. Shorter replies keep the previous values.
            if (rcv_dat.Length > 30)
            {
                Common.g_Func_Serial_Set_Read.Machine_type = Convert.ToInt32(rcv_dat.Substring(3 + 12 + 10, 1), 16);
                Common.g_Func_Serial_Set_Read.MechaData.Maker = rcv_dat.Substring(3 + 12 + 10 + 1, 20).Replace("\0", "");
                Common.g_Func_Serial_Set_Read.MechaData.Kind = rcv_dat.Substring(3 + 12 + 10 + 1 + 20, 20).Replace("\0", "");
                Common.g_Func_Serial_Set_Read.MechaData.Model = rcv_dat.Substring(3 + 12 + 10 + 1 + 20 + 20, 20).Replace("\0", "");
                // For machine type 1, maker, kind and model must all match the Kind, Type and Name
                // of a Machine_u_lst entry. If none matches, every name becomes the "OtherSet"
                // resource text, Machine_Other becomes 1 and the type becomes 0.
                if (Common.g_Func_Serial_Set_Read.Machine_type == 1)
                {
                    bool flg2 = false;
                    for (int i = 0; i < Common.Machine_u_lst.Count; i++)
                    {
                        if (Common.Machine_u_lst[i].Kind == Common.g_Func_Serial_Set_Read.MechaData.Maker && Common.Machine_u_lst[i].Type == Common.g_Func_Serial_Set_Read.MechaData.Kind && Common.Machine_u_lst[i].Name == Common.g_Func_Serial_Set_Read.MechaData.Model)
                        {
                            flg2 = true;
                            Common.g_Func_Serial_Set_Read.Machine_name = Common.Machine_u_lst[i].Name;
                            Common.g_Func_Serial_Set_Read.Machine_Other = 0;
                            Common.g_Func_Serial_Set_Read.Machine_type = 1;
                            break;
                        }
                    }
                    if (flg2 == false)
                    {
                        Common.g_Func_Serial_Set_Read.Machine_name = Common.main.FindResource("OtherSet").ToString();
                        Common.g_Func_Serial_Set_Read.MechaData.Maker = Common.main.FindResource("OtherSet").ToString();
                        Common.g_Func_Serial_Set_Read.MechaData.Kind = Common.main.FindResource("OtherSet").ToString();
                        Common.g_Func_Serial_Set_Read.MechaData.Model = Common.main.FindResource("OtherSet").ToString();
                        Common.g_Func_Serial_Set_Read.Machine_Other = 1;
                        Common.g_Func_Serial_Set_Read.Machine_type = 0;
                    }
                }
            }
            // Machine_index indexes Machine_lst directly, so a value outside the list throws.
            Common.g_Func_Serial_Set_Read.Machine_name = Common.Machine_lst[Convert.ToInt32(Common.g_Func_Serial_Set_Read.Machine_index)].Name;
            return flg;
        }
        /// <summary>
        /// Sends "0DE" with num as one hex digit and returns the decimal digit at position 3 of the
        /// reply. A failed exchange also yields 1, and num above 15 adds a second hex digit to the
        /// command.
        /// </summary>
        public int Read_0DE(int num)
        {
            int ret = 1;
            string snd_cmd = "";
            string rcv_dat = "";
            snd_cmd = "0DE" + (num).ToString("X1") + "\r\n";
            if (!SendDataSingleRecieveAscii(snd_cmd, 4, ref rcv_dat))
            {
                return ret;
            }
            ret = Convert.ToInt32(rcv_dat.Substring(3, 1));
            return ret;
        }

        /// <summary>
        /// Asks for entry num as two hex digits. The reply holds a 2-hex length at position 5 and
        /// that many characters of text from position 7. Example: "07" takes characters 7..13.
        /// Length "00" gives an empty text and sets KiridashiMuko. Both out values are assigned
        /// before any return, and the result is false only when the exchange fails.
        /// </summary>
        public bool Read_0DH(int num, out string kiridashi, out bool KiridashiMuko)
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";
            KiridashiMuko = false;
            int moji = 0;
            kiridashi = "";
            snd_cmd = "0DH" + (num).ToString("X2") + "\r\n";
            if (!SendDataSingleRecieveAscii(snd_cmd, 6, ref rcv_dat))
            {
                flg = false;
                return flg;
            }
            moji = Convert.ToInt32(rcv_dat.Substring(5, 2), 16);
            kiridashi = rcv_dat.Substring(7, moji);

            if (rcv_dat.Substring(5, 2) == "00")
            {
                KiridashiMuko = true;
            }
            try
            {
                // A null character inside the text shows a message box, but the method still
                // returns true. Exceptions from that call are only logged.
                if (kiridashi.Contains("\0") == true)
                {
                    MainWindow.m_CommonData.main.MessageBox_Ex_Window(0, 1, MainWindow.m_CommonData.main.MessageMake("切り出し文字数が多すぎます").ToString());
                    return flg;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return flg;
        }
        /// <summary>
        /// Sends entry num of g_Func_Serial, whatever UpCont holds, with its extended fields and
        /// the global settings from g_Func_Serial_Set. Each 10-character text is followed by its
        /// real length as one hex digit. Returns false only when the exchange fails.
        /// </summary>
        public bool Read_0DA(int num)
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";
            snd_cmd = "0DA" + (num).ToString("X2");
            snd_cmd = snd_cmd + Common.g_Func_Serial[num].EneDisa.ToString("X1") + Common.g_Func_Serial[num].Send_Signal_Tag_kind.ToString("X2") + Common.g_Func_Serial[num].Send_Signal_Tag_Num.ToString("X4") + Common.g_Func_Serial[num].Send_Command_Data.PadRight(50, '\0') + Common.g_Func_Serial[num].Clip_Ene.ToString("X1") + Common.g_Func_Serial[num].RecBaseData.ToString("X1") + Common.g_Func_Serial[num].Cut_Start_How.ToString("X1") + Common.g_Func_Serial[num].Clip_Start.ToString("X4") + Common.g_Func_Serial[num].CountText.PadRight(10, '\0') + Common.g_Func_Serial[num].CountText.Length.ToString("X1") + Common.g_Func_Serial[num].CountIndex.ToString("X2") + Common.g_Func_Serial[num].Cut_End_How.ToString("X1") + Common.g_Func_Serial[num].Clip_End.ToString("X4") + Common.g_Func_Serial[num].EndChar.PadRight(10, '\0') + Common.g_Func_Serial[num].EndChar.Length.ToString("X1") + Common.g_Func_Serial[num].RecNum.ToString("X4") + Common.g_Func_Serial[num].Count_After.ToString("X1") + Common.g_Func_Serial_Set.Mode_index.ToString("X1") + ((int)Common.g_Func_Serial_Set.Serial_Timeout).ToString("X4") + Common.g_Func_Serial_Set.EndCode_Ene.ToString("X1") + Common.g_Func_Serial_Set.EndCode.PadRight(10, '\0') + Common.g_Func_Serial_Set.EndCode.Length.ToString("X1");
            snd_cmd += "\r\n";
            if (!SendDataSingleRecieveAscii(snd_cmd, 6, ref rcv_dat))
            {
                flg = false;
                return flg;
            }
            if (rcv_dat.Substring(0, 3) == "0DA")
            {
                flg = true;
            }
            return flg;
        }
        /// <summary>
        /// Sends 0PF and returns false only when the exchange fails.
        /// </summary>
        public bool Read_0PF()
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";

            snd_cmd = "0PF" + "\r\n";
            if (!SendDataSingleRecieveAscii(snd_cmd, 5, ref rcv_dat))
            {
                flg = false;
                return flg;
            }
            if (rcv_dat.Substring(0, 3) == "0PF")
            {
                flg = true;
            }
            return flg;
        }



        /// <summary>
        /// Uploads the serial table in 0DI frames numbered from 01, with 7 entries of 65 characters
        /// each. A full frame is 5 + 7*65 = 460 characters, so the null padding to 460 only
        /// lengthens a shorter final frame.
        /// </summary>
        public bool Send_0DI()
        {
            bool flg = true;
            string snd_cmd = "";
            string rcv_dat = "";
            int i = 1;
            List<string> cmd_memory = new List<string>();
            List<Common.G_Func_Serial> Work_List = new List<Common.G_Func_Serial>();
            if (Common.UpCont == false)
            {
                Work_List = Common.g_Func_Serial;
            }
            else
            {
                Work_List = Common.g_Func_Serial_Read;
            }

            snd_cmd = "0DI" + i.ToString("X2");
            for (int j = 0; j < Common.Serial_NUM; j++)
            {
                snd_cmd = snd_cmd + Work_List[j].EneDisa.ToString("X1") + Work_List[j].Send_Signal_Tag_kind.ToString("X2") + Work_List[j].Send_Signal_Tag_Num.ToString("X4") + Work_List[j].Send_Command_Data.PadRight(50, '\0') + Work_List[j].Clip_Ene.ToString("X1");
                // From version 1.2 of g_CTVer[0], the three two-hex fields are sent as "05" each.
                // Earlier versions send Clip_Start, Clip_End and RecNum in those fields.
                if (Common.g_CTVer[0] >= 1.2)
                {
                    snd_cmd = snd_cmd + 5.ToString("X2") + 5.ToString("X2") + 5.ToString("X2") + Work_List[j].RecBaseData.ToString("X1");
                }
                else
                {
                    snd_cmd = snd_cmd + Work_List[j].Clip_Start.ToString("X2") + Work_List[j].Clip_End.ToString("X2") + Work_List[j].RecNum.ToString("X2") + Work_List[j].RecBaseData.ToString("X1");
                }
                // A frame is sent after every seventh entry and after the last one. For example,
                // Serial_NUM=20 gives frames at j=6, 13 and 19, holding 7, 7 and 6 entries.
                if ((j + 1) % 7 == 0 || (j == Common.Serial_NUM - 1))
                {
                    cmd_memory.Add(snd_cmd);
                    if (snd_cmd.Length < 460)
                    {
                        snd_cmd = snd_cmd.PadRight(460, '\0');
                    }
                    snd_cmd += "\r\n";
                    if (!SendDataSingleRecieveAscii(snd_cmd, 502, ref rcv_dat))
                    {
                        flg = false;
                        return flg;
                    }
                    i++;
                    snd_cmd = "0DI" + i.ToString("X2");
                }
            }
            return flg;
        }
    }
}
