using System;
using System.Collections.Generic;

namespace WelvaVia
{
    /// <summary>
    /// カウンタ入力の重複チェック (CheckDuplicates) の結果。各リストは重複している入力の添字。
    /// </summary>
    [Serializable]
    public class DuplicateCheckResult
    {
        /// <summary>種類 (Tag_kind) が重複している添字</summary>
        public List<int> DupKind { get; set; }
        /// <summary>番号 (Tag_Num) が重複している添字</summary>
        public List<int> DupTagNum { get; set; }
        /// <summary>ON/OFF (ONOFF_Num) が重複している添字</summary>
        public List<int> DupOnOff { get; set; }
        /// <summary>種類と番号の両方が重複している添字</summary>
        public List<int> Dup_Kind_Tag { get; set; }
        /// <summary>種類と ON/OFF の両方が重複している添字</summary>
        public List<int> Dup_Kind_OnOff { get; set; }
        /// <summary>番号と ON/OFF の両方が重複している添字</summary>
        public List<int> Dup_Tag_OnOff { get; set; }
        /// <summary>種類・番号・ON/OFF のすべてが重複している添字</summary>
        public List<int> Dup_All3 { get; set; }

        /// <summary>
        /// All seven lists start empty, never null, so callers can read Count or loop over them
        /// without a null check when nothing is duplicated.
        /// </summary>
        public DuplicateCheckResult()
        {
            DupKind = new List<int>();
            DupTagNum = new List<int>();
            DupOnOff = new List<int>();
            Dup_Kind_Tag = new List<int>();
            Dup_Kind_OnOff = new List<int>();
            Dup_Tag_OnOff = new List<int>();
            Dup_All3 = new List<int>();
        }
    }
}
