using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace WelvaVia.Tests
{
    /// <summary>
    /// Start-up: App.OnStartup writes the program log (FileLog); the main window reads the
    /// decimal separator and version numbers through Ex_France, as the device replies are read.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void StartupLog_AppendsTimeStampedLines()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WelvaVia.log");
            string mark = Guid.NewGuid().ToString("N");

            FileLog.setCaption("caption " + mark);
            FileLog.setMessage("message " + mark);

            string[] lines = File.ReadAllLines(log);
            Regex stamp = new Regex(@"^\d{4}/\d{2}/\d{2} \d{2}:\d{2}:\d{2}\.\d{3} ");
            Assert.Matches(stamp, lines[lines.Length - 2]);
            Assert.EndsWith(" caption " + mark, lines[lines.Length - 2]);
            Assert.Matches(stamp, lines[lines.Length - 1]);
            Assert.EndsWith(" message " + mark, lines[lines.Length - 1]);
        }

        [Theory]
        [InlineData("1.5", 1.5)]
        [InlineData("1,5", 1.5)]          // French and other comma locales
        [InlineData("1,234.5", 1234.5)]   // the later mark is the decimal point
        [InlineData("1.234,5", 1234.5)]
        public void Numbers_ReadUnderEitherDecimalSeparator(string text, double expected)
        {
            double value;
            Assert.True(Ex_France.TryParseFloat(text, out value));
            Assert.Equal(expected, value);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("1,2x")]
        public void UnreadableNumber_GivesFalseAndZero(string text)
        {
            double value;
            Assert.False(Ex_France.TryParseFloat(text, out value));
            Assert.Equal(0, value);
        }
    }
}
