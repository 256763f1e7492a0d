using System.Runtime.CompilerServices;

namespace WelvaVia.Tests
{
    /// <summary>
    /// Program rows as the editor leaves them. The constructors of ProgramData, SelectedItem and
    /// ListViewItems give every row a default frame brush (SelColor, SignalItem) that needs
    /// PresentationCore, which has no runtime here, so the objects are made without them and the
    /// fields the encoders read are set as the constructors set them.
    /// </summary>
    static class Rows
    {
        public static T Bare<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

        public static SelectedItem Item(int nType, int nID = 0, object nData = null)
        {
            SelectedItem item = Bare<SelectedItem>();
            item.nType = nType;
            item.nID = nID;
            item.nData = nData ?? 0;
            return item;
        }

        public static ValueData_DirectOrHensu Value(double value, int type = 0, int id = 0)
        {
            return new ValueData_DirectOrHensu { Value = value, Type = type, Id = id };
        }

        public static ProgramData Empty()
        {
            ProgramData p = Bare<ProgramData>();
            p.selItemOnItem1 = Item(0); p.selItemOnItem2 = Item(0); p.selItemOnConnect = Item(0);
            p.selItemOnSituation = Item(0); p.selItemOnTime = Item(0); p.selItemOnOffPattern = Item(0);
            p.selItemOffItem1 = Item(0); p.selItemOffItem2 = Item(0); p.selItemOffConnect = Item(0);
            p.dTime1 = Value(0); p.dTime2 = Value(0); p.dTime3 = Value(0); p.nCountNum = Value(0);
            return p;
        }

        /// <summary>A choice table as CommonData builds it: each entry's command is its code in one hex digit.</summary>
        public static SelectItem[] Table(params int[] codes)
        {
            SelectItem[] items = new SelectItem[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                items[i] = new SelectItem { strCommand = codes[i].ToString("X1") };
            }
            return items;
        }

        public static readonly SelectItem[] Situation = Table(1, 2, 3);
        public static readonly SelectItem[] Symbols = Table(0, 1, 2, 3, 4, 5, 6);
    }
}
