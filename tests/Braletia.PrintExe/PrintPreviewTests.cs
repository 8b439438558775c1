using System;
using System.IO;
using Newtonsoft.Json;
using Xunit;

namespace Tests.PrintExe
{
    public class PrintPreviewTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "printexe-" + Guid.NewGuid().ToString("N"));

        public PrintPreviewTests()
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "data.json"),
                "{\"Fhr1Buf\":[140,142,145,150,148,146,144,141],\"Fhr2Buf\":[130,131,132,133,134,133,132,131]," +
                "\"UaBuf\":[10,20,40,60,40,20,10,10],\"EventList\":[{\"DotPtr\":6,\"Name\":\"FM\"}]}");
            File.WriteAllText(Path.Combine(dir, "config.json"), JsonConvert.SerializeObject(new { FileNamePath = Path.Combine(dir, "pages") }));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Fields(params string[] fields)
        {
            return string.Join("|split|", fields).Replace(" ", "|space|");
        }

        [Fact]
        public void MainRendersPagesAndWritesTheirNames()
        {
            var result = Path.Combine(dir, "result.json");

            int code = Braletia.PrintExe.Program.Main(new[] { Fields(Path.Combine(dir, "data.json"), Path.Combine(dir, "config.json"), "5", "60", result, "en-US") });

            Assert.Equal(1, code);
            var pages = JsonConvert.DeserializeObject<string[]>(File.ReadAllText(result));
            Assert.Equal(new[] { Path.Combine(dir, "pages", "page1.png"), Path.Combine(dir, "pages", "page2.png") }, pages);
            using (var page = new System.Drawing.Bitmap(pages[0]))
            {
                Assert.Equal(5, page.Width);
                Assert.Equal(60, page.Height);
            }
        }

        [Fact]
        public void WrongFieldCountOrUnreadableFileGivesZeroAndNoResult()
        {
            var result = Path.Combine(dir, "result.json");

            Assert.Equal(0, Braletia.PrintExe.Program.Main(new[] { Fields(Path.Combine(dir, "data.json"), Path.Combine(dir, "config.json"), "5", "60", result) }));
            Assert.Equal(0, Braletia.PrintExe.Program.Main(new[] { Fields(Path.Combine(dir, "missing.json"), Path.Combine(dir, "config.json"), "5", "60", result, "en-US") }));
            Assert.False(File.Exists(result));
        }

        [Fact]
        public void ResultThatCannotBeWrittenGivesZero()
        {
            var result = Path.Combine(dir, "missing", "result.json");

            Assert.Equal(0, Braletia.PrintExe.Program.Main(new[] { Fields(Path.Combine(dir, "data.json"), Path.Combine(dir, "config.json"), "5", "60", result, "en-US") }));
        }
    }
}
