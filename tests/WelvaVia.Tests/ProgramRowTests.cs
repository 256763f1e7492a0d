using Xunit;
using static WelvaVia.Tests.Rows;

namespace WelvaVia.Tests
{
    /// <summary>
    /// The program-row command text (CommandConvert_Write) that Write to controller (Send_0NA),
    /// Save project (FileWrite2) and the simulator all send or store for every OUT/FLAG row.
    /// </summary>
    public class ProgramRowTests
    {
        [Fact]
        public void Row_IsEncodedFieldByField()
        {
            // ON: OUT5 (type 2, data 1) AND Ether1 (type 8, data 2), "continuing" 12.34 s, count 300,
            // pattern 2; OFF: item type 3 no. 3 (data 1) for 1.5 s, connector 3, no second item.
            ProgramData p = Empty();
            p.Enable = true;
            p.selItemOnOffPattern = Item(2);
            p.selItemOnItem1 = Item(2, 4, 1);
            p.selItemOnConnect = Item(1);
            p.selItemOnItem2 = Item(8, 0, 2);
            p.selItemOnSituation = Item(1);
            p.nCountNum = Value(300);
            p.dTime1 = Value(12.34);
            p.selItemOffItem1 = Item(3, 2, 1);
            p.dTime2 = Value(1.5);
            p.selItemOffConnect = Item(3);

            string[] on = CommandConvert_Write.ONCommand(p, 0, Symbols);
            string row = CommandConvert_Write.EnabledCommand(p) + on[0]
                + CommandConvert_Write.ONCommand_Joutai(p, Situation) + CommandConvert_Write.OFFCommand(p);

            Assert.Equal("12"                                         // enabled, pattern
                + "020005" + "1" + "1" + "040001" + "2"                // item 1, AND, item 2 (code 4)
                + "012C" + "0" + "001" + "2" + "1" + "007B" + "0" + "001" // count, operators, 123 tenths
                + "020003" + "1" + "000F" + "0" + "001" + "3"          // off item 1, 15 tenths, connector
                + "000000" + "0" + "0000" + "0" + "001", row);         // no second off item
            Assert.Equal(new string('0', 45), on[1]);
        }

        [Theory]
        [InlineData(1, 0, "010001")]   // IN: code 1, number 1-based
        [InlineData(4, 2, "060003")]   // editor type 4 is device code 6
        [InlineData(8, 9, "04000A")]   // editor type 8 is device code 4
        [InlineData(22, 0, "1C0001")]  // TP clock: code 28
        [InlineData(6, 7, "0B0001")]   // group entry: fixed 0001, not the id
        [InlineData(0, 5, "000000")]   // nothing chosen
        [InlineData(99, 5, "000000")]  // unknown type keeps the six-digit width
        public void OnCondition_MapsEditorTypeToDeviceCode(int nType, int nID, string expected)
        {
            bool special;
            Assert.Equal(expected, CommandConvert_Write.ONCommand_ONCondition(Item(nType, nID), 3, out special));
            Assert.False(special);
        }

        [Theory]
        [InlineData(2, 0, "010001")]   // type 2 is code 1 here, 2 on the ON side
        [InlineData(6, 1, "060002")]   // type 6 is numbered here, a group entry on the ON side
        [InlineData(9, 4, "100001")]   // group entry: code 16, fixed 0001
        [InlineData(99, 4, "000000")]
        public void OffCondition_HasItsOwnCodes(int nType, int nID, string expected)
        {
            Assert.Equal(expected, CommandConvert_Write.OFFCommand_Condition(Item(nType, nID)));
        }
    }
}
