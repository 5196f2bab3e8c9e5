/*
 * Builds a zip in a fresh temp directory, runs the built extractor as a separate dotnet process
 * with that zip and a plain text file, then checks the exit code, the extracted Japanese-named
 * file, that the existing file was left alone, and that an escaping entry was not written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Ionic.Zip;
using Xunit;

namespace ZipExtractor
{
    public class ProgramTests
    {
        [Fact]
        public void ExtractsDroppedZipBesideIt()
        {
            // ファイル名をshift_jisで書いた圧縮ファイルを作る
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            string dir = Directory.CreateTempSubdirectory().FullName;
            // Sibling of the temp directory, so a file written here lands outside it.
            string outside = dir + ".txt";
            string zipPath = Path.Combine(dir, "a.zip");
            string existing = Path.Combine(dir, "b.txt");
            File.WriteAllText(existing, "old");
            using (ZipFile zip = new ZipFile(Encoding.GetEncoding("shift_jis")))
            {
                zip.AddEntry("日本語.txt", "内容");
                zip.AddEntry("b.txt", "new");
                zip.AddEntry("a/../" + outside, "out");
                zip.Save(zipPath);
            }

            // 展開するzipと、zipではない（既にある）ファイルを渡す
            Process run = Process.Start(
                "dotnet",
                new[] { Path.Combine(AppContext.BaseDirectory, "DnDZipExtractor.dll"), zipPath, existing });
            run.WaitForExit();

            Assert.Equal(0, run.ExitCode);
            Assert.Equal("内容", File.ReadAllText(Path.Combine(dir, "日本語.txt")));
            // The zip also holds b.txt with "new", so this shows the existing file was not
            // overwritten.
            Assert.Equal("old", File.ReadAllText(existing));
            Assert.False(File.Exists(outside));
        }
    }
}
