using Xunit;

namespace WelvaVia.Tests
{
    /// <summary>
    /// Simulate the program: a switch turned on the operation window changes its monitor's
    /// IO_State, and the engine's edge-triggered steps (barcode-text writes, free texts, the
    /// barcode-clear switch, hand-turned clocks) read the edge that change raises.
    /// </summary>
    public class SimulationTests
    {
        [Fact]
        public void StateChange_RaisesTheEdgeOfItsDirection_SameStateNone()
        {
            MonitorIO io = new MonitorIO();

            io.IO_State = true;
            Assert.True(io.IO_Edge);
            Assert.False(io.IO_Edge_OFF);

            io.IO_Edge = false;              // the engine has read it
            io.IO_State = true;              // a write-back of the same state
            Assert.False(io.IO_Edge);

            io.IO_State = false;
            Assert.True(io.IO_Edge_OFF);
            Assert.False(io.IO_Edge);
        }
    }
}
