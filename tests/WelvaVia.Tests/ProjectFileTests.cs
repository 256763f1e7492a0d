using System.IO;
using System.Text;
using Xunit;

namespace WelvaVia.Tests
{
    /// <summary>
    /// Open project (menu, drag and drop, file given at start): FileStreams.streamReaderMake picks
    /// the file's encoding before ReadFileTwin reads the sections.
    /// </summary>
    public class ProjectFileTests : System.IDisposable
    {
        // .NET Framework has the Shift-JIS code page built in; this runtime needs the provider.
        static ProjectFileTests() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        readonly string path = Path.GetTempFileName();

        public void Dispose() => File.Delete(path);

        StreamReader Open()
        {
            FileStreams fs = new FileStreams();
            fs.FileNameEdit = path;
            return fs.streamReaderMake();
        }

        [Fact]
        public void Utf16Project_IsReadFromItsFirstLine()
        {
            // The layout FileWrite2 saves: header, line count, lines, empty line; UTF-16 with BOM.
            File.WriteAllText(path, "ファイル名\r\n1\r\nline.siox\r\n\r\nバージョン\r\n", Encoding.Unicode);

            using (StreamReader sr = Open())
            {
                Assert.Equal("ファイル名", sr.ReadLine());
                Assert.Equal("1", sr.ReadLine());
            }
        }

        [Fact]
        public void ShiftJisProject_IsReadAfterItsTwoHeadLines()
        {
            // A second line that is no count marks the older Shift-JIS file.
            File.WriteAllText(path, "ファイル名\r\nline.siox\r\nプログラム\r\n", Encoding.GetEncoding("shift_jis"));

            using (StreamReader sr = Open())
            {
                Assert.Equal("プログラム", sr.ReadLine());
            }
        }

        [Fact]
        public void MissingOrOneLineFile_GivesNoReader()
        {
            File.WriteAllText(path, "ファイル名", Encoding.Unicode);
            Assert.Null(Open());

            File.Delete(path);
            Assert.Null(Open());
        }
    }
}
