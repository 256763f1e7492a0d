using Xunit;

namespace WelvaVia.Tests
{
    /// <summary>
    /// Read from controller: the bit masks of a reply become per-signal choices (Read_0GB for
    /// the multi-output block, the weekday byte of the clock block).
    /// </summary>
    public class ControllerReplyTests
    {
        readonly CtrlUsbDevice usb = new CtrlUsbDevice();

        [Fact]
        public void InputMask_IsReadRightmostBitFirst()
        {
            bool[] inputs = usb.Multi_Change3("8005", 16);   // IN1, IN3 and IN16 chosen

            Assert.Equal(16, inputs.Length);
            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(i == 0 || i == 2 || i == 15, inputs[i]);
            }
        }

        [Fact]
        public void LongMasks_AreSplitInto32BitWords_LastWordFirst()
        {
            // 256 flags in 64 hex digits: FLG1 is the last digit's low bit, FLG256 the first digit's high bit.
            bool[] flags = usb.Multi_Change3("8" + new string('0', 54) + "100000001", 256);
            Assert.True(flags[0]);
            Assert.True(flags[32]);
            Assert.True(flags[255]);
            Assert.Equal(3, System.Array.FindAll(flags, f => f).Length);

            // Enable and AND/OR masks of the 64 multi blocks: 16 digits, the top bit sets block 64.
            int[] blocks = usb.Change("8000000000000003", 64);
            Assert.Equal(new[] { 1, 1, 0 }, blocks[0..3]);
            Assert.Equal(1, blocks[63]);
            Assert.Equal(3, System.Linq.Enumerable.Sum(blocks));
        }
    }
}
