using Xunit;
using static WelvaVia.Tests.Rows;

namespace WelvaVia.Tests
{
    /// <summary>
    /// Write log settings to device: the log trigger condition (Send_0IA, ONCommand_Log) and the
    /// choice of logged signals (Send_0IC, LogOutCheckedCommand).
    /// </summary>
    public class LogSettingTests
    {
        static ListViewItems Check(bool selected)
        {
            ListViewItems row = Bare<ListViewItems>();
            row.Selected = selected;
            return row;
        }

        [Fact]
        public void TriggerAndLoggedSignals_AreEncoded()
        {
            // Trigger: type 16 with the value 2.5 (TP out variable 8) OR OUT2 (type 2, data 1).
            ProgramData p = Empty();
            p.selItemOnItem1 = Item(16, 0, Value(2.5, 2, 7));
            p.selItemOnConnect = Item(2);
            p.selItemOnItem2 = Item(2, 1, 1);

            Assert.Equal("160000" + "0" + "0019" + "2" + "008"        // type 16: value in tenths
                + "2" + "020002" + "1" + "00000000",                     // OR, OUT2 (data 1)
                CommandConvert_Write.ONCommand_Log(p, Symbols));

            // Four signals to a hex digit, the first in bit 0; six signals take two digits.
            ListViewItems[] signals = { Check(true), Check(false), Check(false), Check(false), Check(false), Check(true) };
            Assert.Equal("12", new CtrlUsbDevice().LogOutCheckedCommand(signals));
        }

        [Fact]
        public void GroupTrigger_CarriesNoNumber()
        {
            // Group entry type 17: the program row sends 170001, the log trigger 170000.
            Assert.Equal("170000" + "0" + "00000000", CommandConvert_Write.ONCommand_ONCondition_Log(Item(17, 4)));
        }
    }
}
