using System;

namespace WelvaVia
{
    /// <summary>
    /// One row of a choice table in CommonData (selItemOnItem1, selItemOnConnect, ValueItemSymbol,
    /// ...): the name shown on the choice button and the code that goes into the controller
    /// command when the row is chosen. The row's index is what SelectedItem.nType (or a
    /// ValueData symbol) stores, so CommandConvert_Write looks the code up with
    /// table[nType].strCommand. Buttons bind to "table[n].strName[0]", so both are properties.
    /// </summary>
    [Serializable]
    public class SelectItem
    {
        /// <summary>Display names; only [0] is used.</summary>
        public string[] strName { get; set; }

        /// <summary>Controller code of the row, as hex text.</summary>
        public string strCommand { get; set; }

        public SelectItem()
        {
            strName = new string[] { "" };
            strCommand = "";
        }

        public SelectItem(string command)
            : this()
        {
            strCommand = command;
        }
    }
}
