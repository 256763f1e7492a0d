using Xunit;

namespace WelvaVia.Tests
{
    /// <summary>
    /// Simulation: the scan lamp (BarcodeValue.ScanLED) is set in a loop on a pool thread while
    /// it is lit; the screen is told only when it changes.
    /// </summary>
    public class SimulationTests
    {
        [Fact]
        public void ScanLed_NotifiesOnlyOnChange()
        {
            SimulationData.BarcodeValue led = new SimulationData.BarcodeValue();
            int raised = 0;
            led.PropertyChanged += (s, e) => raised++;

            led.ScanLED = true;
            led.ScanLED = true;
            led.ScanLED = true;
            led.ScanLED = false;

            Assert.Equal(2, raised);
        }
    }
}
