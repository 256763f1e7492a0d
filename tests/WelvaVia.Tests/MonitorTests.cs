using Xunit;
using static WelvaVia.Tests.Rows;

namespace WelvaVia.Tests
{
    /// <summary>
    /// Monitor the controller: Read_0MA lights a row's timer/counter/serial value condition
    /// through ValueCalculation. A TP or Ether operand has no monitored number, so it shows off.
    /// </summary>
    public class MonitorTests
    {
        static bool Lamp(ValueData condition)
        {
            ProgramData p = Empty();
            p.selItemOnItem1 = Item(10, 0, condition);   // timer 1
            MonitorIO io = new MonitorIO { IO_State = true };
            new CtrlUsbDevice().ValueCalculation(p, io);
            return io.IO_State;
        }

        [Fact]
        public void ConditionOnVariable_ShowsOff()
        {
            // "TP in 1 = timer 1"
            Assert.False(Lamp(new ValueData { Symbol1 = 1, Value1 = Value(0, 1, 0) }));
            // "5 < timer 1 < Ether out 2": the upper bound counts with < and <=
            Assert.False(Lamp(new ValueData { Symbol1 = 2, Symbol2 = 2, Value1 = Value(5), Value2 = Value(0, 4, 1) }));
        }
    }
}
