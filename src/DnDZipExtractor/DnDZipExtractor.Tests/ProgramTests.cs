using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Ionic.Zip;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void ExtractsDroppedZipBesideIt()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        string dir = Directory.CreateTempSubdirectory().FullName;
        string zipPath = Path.Combine(dir, "a.zip"), other = Path.Combine(dir, "b.txt");
        File.WriteAllText(other, "old");
        using (ZipFile zip = new ZipFile(Encoding.GetEncoding("shift_jis")))
        {
            zip.AddEntry("日本語.txt", "内容");
            zip.AddEntry("b.txt", "new");
            zip.Save(zipPath);
        }

        // 展開するzipと、zipではない（既にある）ファイルを渡す
        Process run = Process.Start("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "DnDZipExtractor.dll"), zipPath, other });
        run.WaitForExit();

        Assert.Equal(0, run.ExitCode);
        Assert.Equal("内容", File.ReadAllText(Path.Combine(dir, "日本語.txt")));
        Assert.Equal("old", File.ReadAllText(other));
    }
}
