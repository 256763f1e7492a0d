/*
 * Adds, deletes or renames machine entries in a per-user XML store of machine definitions, seeding
 * the store from a copy beside the current working directory the first time it is missing.
 * UserMashine_Edit loads every Machine element and rebuilds it into an in-memory list, then
 * removes all Machine elements from the root. It adds them back according to the edit type and
 * saves the file. New entries take their serial templates from the shared Common.g_Func_Serial and
 * m_CommonData.signalSERIAL arrays, and their communication settings from the MachineAddClass
 * argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using static WelvaVia.UserControls.Func_Serial_Set;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /***********************************************
         * CustomInputBoxのインスタンスを保持するフィールド
         ***********************************************/
        private CustomInputBox item;
        /// <summary>
        /// Shared across all windows; this method reads only its signalSERIAL array, indexed in
        /// step with Common.g_Func_Serial, for each template's AcquiredDataName.
        /// </summary>
        public static CommonData m_CommonData = new CommonData();

        #region 機種登録ボタンクリック

        /// <summary>
        /// nListNo chooses how tightly an entry is matched: 2 matches model, maker and kind; 1
        /// matches kind and maker; 0 matches maker only. ChangeName is used only by the rename
        /// type, and machineAddClass only by new registration.
        /// </summary>
        public void UserMashine_Edit(Forms.SerialMachineExport.MachineClass serialMachineExport, int nEditType, int nListNo, string ChangeName, MachineAddClass machineAddClass = null)
        {
            // 0…新規登録　1…削除　2…名称変更　4　…新規機種簡易型登録
            string xmlPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // The store lives under the roaming application-data folder, so each Windows user
            // keeps a separate machine list.
            xmlPath = xmlPath + @"\EVRELIO\SiOX_Programmer\" + Common.D_XML_MASHINE_FOLDER;

            //機種情報登録
            if (System.IO.File.Exists(xmlPath + @"\" + Common.D_XML_MASHINE) == false)
            {
                // CreateDirectory does nothing if the folder already exists, so this is harmless
                // when only the file is missing.
                System.IO.Directory.CreateDirectory(xmlPath);
                // The seed file is resolved against the process's current directory rather than
                // the executable's folder. If it is absent, File.Copy throws outside the try block
                // and the exception reaches the caller.
                string sourceFile = System.Environment.CurrentDirectory + @"\" + Common.D_XML_MASHINE;
                string destinationFile = xmlPath + @"\" + Common.D_XML_MASHINE;
                File.Copy(sourceFile, destinationFile, true);
            }
            // From here on xmlPath names the file itself, and the same path is used for the final
            // Save.
            xmlPath = xmlPath + @"\" + Common.D_XML_MASHINE;

            // Any load or parse failure here also escapes to the caller, because it happens before
            // the try.
            XElement xmlStore = XElement.Load(xmlPath);

            //機種別通信設定
            var r1 = from item
                    in xmlStore.Elements("Machine")
                     select item;

            // Every entry is rebuilt from a fixed set of child names, so unknown children are
            // dropped on save and Remarks is always written empty.
            List<XElement> AppendInfo = new List<XElement>();


            // Index of the entry currently being rebuilt in AppendInfo, so that its Templates and
            // CommSettings attach to the right Machine.
            int nCount = 0;
            foreach (var r in r1)
            {
                // Single() throws if Name, Maker or Kind is missing or repeated. One malformed
                // entry aborts the whole edit before anything is written.
                AppendInfo.Add(new XElement("Machine",
             new XElement("Name", r.Elements("Name").Select(item => item).Single().Value),
             new XElement("Maker", r.Elements("Maker").Select(item => item).Single().Value),
             new XElement("Kind", r.Elements("Kind").Select(item => item).Single().Value)
             ));

                // Each stored Template is kept in its original order.
                foreach (var item2 in r.Elements("Template").Select(item => item))
                {
                    // The presence of Cut_Start_How picks the long template form, which also
                    // copies the cut, count and end-character fields. Without it, only the seven
                    // basic fields are written.
                    if(item2.Element("Cut_Start_How") != null)
                    {
                    AppendInfo[nCount].Add(new XElement("Template",
                 new XElement("AcquiredDataName", item2.Elements("AcquiredDataName").Select(item => item).Single().Value),
                 new XElement("SendCommand", item2.Elements("SendCommand").Select(item => item).Single().Value),
                 new XElement("ReceiveCommand", item2.Elements("ReceiveCommand").Select(item => item).Single().Value),
                 new XElement("CuttingPosition", item2.Elements("CuttingPosition").Select(item => item).Single().Value),
                 new XElement("CharactersCutNumber", item2.Elements("CharactersCutNumber").Select(item => item).Single().Value),
                 new XElement("Conversion", item2.Elements("Conversion").Select(item => item).Single().Value),
                 new XElement("Remarks", ""),
                 new XElement("Cut_Start_How", item2.Elements("Cut_Start_How").Select(item => item).Single().Value),
                 new XElement("Cut_End_How", item2.Elements("Cut_End_How").Select(item => item).Single().Value),
                 new XElement("CountText", item2.Elements("CountText").Select(item => item).Single().Value),
                 new XElement("CountIndex", item2.Elements("CountIndex").Select(item => item).Single().Value),
                 item2.Element("Count_After"),  // copied when present (null adds nothing)
                 new XElement("EndChar", item2.Elements("EndChar").Select(item => item).Single().Value)
                 ));

                    }
                    else
                    {
                    AppendInfo[nCount].Add(new XElement("Template",
                 new XElement("AcquiredDataName", item2.Elements("AcquiredDataName").Select(item => item).Single().Value),
                 new XElement("SendCommand", item2.Elements("SendCommand").Select(item => item).Single().Value),
                 new XElement("ReceiveCommand", item2.Elements("ReceiveCommand").Select(item => item).Single().Value),
                 new XElement("CuttingPosition", item2.Elements("CuttingPosition").Select(item => item).Single().Value),
                 new XElement("CharactersCutNumber", item2.Elements("CharactersCutNumber").Select(item => item).Single().Value),
                 new XElement("Conversion", item2.Elements("Conversion").Select(item => item).Single().Value),
                 new XElement("Remarks", "")
                 ));

                    }

                }

                // r2 is a sequence of CommSettings elements. Calling Elements on it collects
                // matching children across all of them, so a second CommSettings block would make
                // Single() throw.
                var r2 = r.Elements("CommSettings").Select(item => item);

               

                // The save writes EndCode, EndCode_Ene, Serial_Timeout and ReceiveMode together;
                // they are copied as they are (the reader takes each as optional).
                if (r2.Elements("EndCode").Any())
                {
                    // EndCode and the fields after it are passed as element sequences. Because
                    // they already have a parent, LINQ to XML adds copies, and an absent one adds
                    // nothing.
                    AppendInfo[nCount].Add(new XElement("CommSettings",
                  new XElement("CommSpeed", r2.Elements("CommSpeed").Select(item => item).Single().Value),
                  new XElement("DataBitLength", r2.Elements("DataBitLength").Select(item => item).Single().Value),
                  new XElement("ParityCheck", r2.Elements("ParityCheck").Select(item => item).Single().Value),
                  new XElement("StopBitLength", r2.Elements("StopBitLength").Select(item => item).Single().Value),
                  new XElement("ExitCode", r2.Elements("ExitCode").Select(item => item).Single().Value),
                  r2.Elements("EndCode"),
                  r2.Elements("EndCode_Ene"),
                  r2.Elements("Serial_Timeout"),
                  r2.Elements("ReceiveMode")
                  ));
                }
                else
                {
                    AppendInfo[nCount].Add(new XElement("CommSettings",
                  new XElement("CommSpeed", r2.Elements("CommSpeed").Select(item => item).Single().Value),
                  new XElement("DataBitLength", r2.Elements("DataBitLength").Select(item => item).Single().Value),
                  new XElement("ParityCheck", r2.Elements("ParityCheck").Select(item => item).Single().Value),
                  new XElement("StopBitLength", r2.Elements("StopBitLength").Select(item => item).Single().Value),
                  new XElement("ExitCode", r2.Elements("ExitCode").Select(item => item).Single().Value)
                  ));
                }

                nCount++;
            }

            // Only the edit and the save are guarded. A failure here is printed and the file keeps
            // its previous contents.
            try
            {
                //新規登録
                if (nEditType == 0)
                {
                    //入力通信設定
                    XElement SerialSetting = new XElement("Machine",
                        new XElement("Name", serialMachineExport.Model),
                        new XElement("Maker", serialMachineExport.Maker),
                        new XElement("Kind", serialMachineExport.Kind));

                    // Walks every serial channel slot. The two global arrays are read at the same
                    // index.
                    for (int cnt = 0; cnt < Common.Serial_NUM; cnt++)
                    {
                        // A channel is written as a template only if it differs from the default
                        // state. For example, a channel with empty memo, empty command, RecNum 5
                        // and all three Clip values at 1 is skipped; changing RecNum to 6 makes it
                        // stored.
                        if (m_CommonData.signalSERIAL[cnt].strMemo != "" || Common.g_Func_Serial[cnt].Send_Command_Data != "" || Common.g_Func_Serial[cnt].RecNum != 5 ||
                                             Common.g_Func_Serial[cnt].Clip_Start != 1 || Common.g_Func_Serial[cnt].Clip_End != 1 || Common.g_Func_Serial[cnt].Clip_Ene != 1)
                        {
                            // A Clip_Ene of 0 writes CuttingPosition and CharactersCutNumber as 0
                            // instead of the channel's Clip_Start and Clip_End values.
                            if(Common.g_Func_Serial[cnt].Clip_Ene == 0)
                            {
                                SerialSetting.Add(new XElement("Template",
                                            new XElement("AcquiredDataName", m_CommonData.signalSERIAL[cnt].strMemo),
                                            new XElement("SendCommand", ASCII_Chenge2(Common.g_Func_Serial[cnt].Send_Command_Data)),
                                            new XElement("ReceiveCommand", Common.g_Func_Serial[cnt].RecNum),
                                            new XElement("CuttingPosition", 0),
                                            new XElement("CharactersCutNumber", 0),
                                            new XElement("Conversion", Common.g_Func_Serial[cnt].RecBaseData),
                                            new XElement("Remarks", ""),
                                            new XElement("Cut_Start_How", Common.g_Func_Serial[cnt].Cut_Start_How),
                                            new XElement("Cut_End_How", Common.g_Func_Serial[cnt].Cut_End_How),
                                            new XElement("CountText", ASCII_Chenge2(Common.g_Func_Serial[cnt].CountText)),
                                            new XElement("CountIndex", Common.g_Func_Serial[cnt].CountIndex),
                                            new XElement("Count_After", Common.g_Func_Serial[cnt].Count_After),
                                            new XElement("EndChar", ASCII_Chenge2(Common.g_Func_Serial[cnt].EndChar))
                                ));
                            }
                            else
                            {
                                // Same fields as above, but the channel's Clip_Start and Clip_End
                                // are stored as the cutting position and character count.
                                SerialSetting.Add(new XElement("Template",
                                            new XElement("AcquiredDataName", m_CommonData.signalSERIAL[cnt].strMemo),
                                            new XElement("SendCommand", ASCII_Chenge2(Common.g_Func_Serial[cnt].Send_Command_Data)),
                                            new XElement("ReceiveCommand", Common.g_Func_Serial[cnt].RecNum),
                                            new XElement("CuttingPosition", Common.g_Func_Serial[cnt].Clip_Start),
                                            new XElement("CharactersCutNumber", Common.g_Func_Serial[cnt].Clip_End),
                                            new XElement("Conversion", Common.g_Func_Serial[cnt].RecBaseData),
                                            new XElement("Remarks", ""),
                                            new XElement("Cut_Start_How", Common.g_Func_Serial[cnt].Cut_Start_How),
                                            new XElement("Cut_End_How", Common.g_Func_Serial[cnt].Cut_End_How),
                                            new XElement("CountText", ASCII_Chenge2(Common.g_Func_Serial[cnt].CountText)),
                                            new XElement("CountIndex", Common.g_Func_Serial[cnt].CountIndex),
                                            new XElement("Count_After", Common.g_Func_Serial[cnt].Count_After),
                                            new XElement("EndChar", ASCII_Chenge2(Common.g_Func_Serial[cnt].EndChar))));

                            }

                        }
                    }

                    // machineAddClass defaults to null. Calling this edit type without it throws
                    // here, the catch prints the message, and nothing is saved. Only EndCode
                    // passes through ASCII_Chenge2; the other values are written as they stand.
                    SerialSetting.Add(new XElement("CommSettings",
                        new XElement("CommSpeed", machineAddClass.Speed),
                        new XElement("DataBitLength", machineAddClass.Databit),
                        new XElement("ParityCheck", machineAddClass.Parity),
                        new XElement("StopBitLength", machineAddClass.Stopbit),
                        new XElement("ExitCode", machineAddClass.ExitCode),
                        new XElement("ReceiveMode", machineAddClass.Mode_index),
                        new XElement("EndCode_Ene", machineAddClass.EndCode_Ene),
                        new XElement("EndCode", ASCII_Chenge2(machineAddClass.EndCode)),
                        new XElement("Serial_Timeout", machineAddClass.Serial_Timeout)


                ));
                    // AppendInfo holds one entry per Machine element, so removing the first
                    // Machine that many times clears them all. Other root children stay, and
                    // re-added machines go after them.
                    for (int i = 0; i < AppendInfo.Count(); i++)
                    {
                        xmlStore.Element("Machine").Remove();
                    }
                    foreach (var item in AppendInfo)
                    {
                        // The new settings take the place of the stored entry with the same model,
                        // maker and kind, keeping its position. This loop does not add a triple
                        // that matches no stored entry.
                        if (item.Element("Name").Value == serialMachineExport.Model && item.Element("Maker").Value == serialMachineExport.Maker && item.Element("Kind").Value == serialMachineExport.Kind)
                        {
                            xmlStore.Add(SerialSetting);
                        }
                        else
                        {
                            xmlStore.Add(item);
                        }

                    }
                }

                //削除
                else if (nEditType == 1)
                {
                    // Clears every Machine element as in registration; only entries that are not
                    // deleted are added back.
                    for (int i = 0; i < AppendInfo.Count(); i++)
                    {
                        xmlStore.Element("Machine").Remove();
                    }
                    foreach (var item in AppendInfo)
                    {
                        // bSave set to true means the entry is left out, so a matching entry is
                        // deleted. Any nListNo other than 0, 1 or 2 matches nothing and restores
                        // every entry.
                        bool bSave = false;
                        // With 2, only the entry whose model, maker and kind all match is removed.
                        if (nListNo == 2)
                        {
                            //リストからの指定削除
                            if (item.Element("Name").Value == serialMachineExport.Model && item.Element("Maker").Value == serialMachineExport.Maker && item.Element("Kind").Value == serialMachineExport.Kind)
                            {
                                bSave = true;
                            }
                        }
                        else if (nListNo == 1)
                        {
                            //リストからの指定削除
                            if (item.Element("Kind").Value == serialMachineExport.Kind && item.Element("Maker").Value == serialMachineExport.Maker)
                            {
                                bSave = true;
                            }
                        }
                        // With 0, every entry of that maker is removed, whatever its kind or name.
                        if (nListNo == 0)
                        {
                            //リストからの指定削除
                            if (item.Element("Maker").Value == serialMachineExport.Maker)
                            {
                                bSave = true;
                            }
                        }

                        if (!bSave)
                        {

                            xmlStore.Add(item);
                        }

                    }
                }

                //名称変更
                else if (nEditType == 2)
                {
                    // Every entry is re-added below, in order, after renaming and suffixing.
                    for (int i = 0; i < AppendInfo.Count(); i++)
                    {
                        xmlStore.Element("Machine").Remove();
                    }

                   

                    // Parallel lists of the maker, kind and final name of each entry already
                    // re-added. Index k in the lambda refers to the same entry in all three.
                    List<string> Maker = new List<string>();
                    List<string> Kind = new List<string>();
                    List<string> Name = new List<string>();

                    foreach (var item in AppendInfo)
                    {
                        // Renaming at level 2 changes the model name of one exact entry. Level 1
                        // renames the kind, and level 0 renames the maker, across all matching
                        // entries.
                        if (nListNo == 2)
                        {
                            //リストからの指定名称変更
                            if (item.Element("Name").Value == serialMachineExport.Model && item.Element("Maker").Value == serialMachineExport.Maker && item.Element("Kind").Value == serialMachineExport.Kind)
                            {
                                item.Element("Name").Value = ChangeName;
                            }
                        }
                        else if (nListNo == 1)
                        {
                            //リストからの指定名称変更
                            if (item.Element("Kind").Value == serialMachineExport.Kind && item.Element("Maker").Value == serialMachineExport.Maker)
                            {
                                item.Element("Kind").Value = ChangeName;
                            }
                        }
                        if (nListNo == 0)
                        {
                            //リストからの指定名称変更
                            if (item.Element("Maker").Value == serialMachineExport.Maker)
                            {
                                item.Element("Maker").Value = ChangeName;
                            }
                        }

                        // The duplicate check runs for every entry, not only renamed ones, so
                        // existing clashing names in the file also gain suffixes.
                        int nDup = 1;
                        string strNo = "";
                        // A name counts as taken only if one earlier machine has this maker, this
                        // kind and this name plus the current suffix. For example, if "A" is
                        // already kept, the next "A" becomes "A(1)", and a third becomes "A(2)".
                        while (Enumerable.Range(0, Name.Count).Any(k => Maker[k] == item.Element("Maker").Value && Kind[k] == item.Element("Kind").Value && Name[k] == item.Element("Name").Value + strNo))
                        {
                            // The suffix is rebuilt from the counter, never appended, so the
                            // candidate is always the base name plus one "(n)".
                            strNo = "(" + nDup.ToString() + ")";
                            nDup++;
                        }
                        // An empty strNo leaves the name unchanged when no earlier entry clashes.
                        item.Element("Name").Value += strNo;
                        // The final name is recorded after suffixing, so later entries are
                        // compared against suffixed names.
                        Maker.Add(item.Element("Maker").Value);
                        Kind.Add(item.Element("Kind").Value);
                        Name.Add(item.Element("Name").Value);

                        xmlStore.Add(item);

                    }

                }

                //新規登録（簡易型）
                else if (nEditType == 4)
                {
                    foreach (var item in AppendInfo)
                    {
                    }
                }

                // Saving rewrites the whole file from the edited root, replacing the earlier
                // contents.
                xmlStore.Save(xmlPath);
            }
            catch (Exception e)
            {
                // The error is only written to the console, and no status is returned to the
                // caller.
                Console.WriteLine(e.Message);
            }
        }

        #endregion
    }
}
