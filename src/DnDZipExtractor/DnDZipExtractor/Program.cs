using System;
using System.IO;
using System.Text;
using Ionic.Zip;

namespace ZipExtractor
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            // shift_jisなどのコードページを使えるようにする
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // ドラッグされたファイルのパスを取得
            string[] files = Environment.GetCommandLineArgs();

            // ドラッグされたファイルが無ければそのまま終了
            for (int fileNo = 1; fileNo < files.Length; fileNo++)
            {
                string path = files[fileNo];

                // 圧縮ファイルでなければ次へ
                if (!ZipFile.IsZipFile(path))
                    continue;

                ReadOptions options = new ReadOptions
                {
                    // Windowsで作成した圧縮ファイルの文字コードはshift_jis
                    Encoding = Encoding.GetEncoding("shift_jis")
                };

                // 圧縮ファイルを開く
                using (ZipFile zip = ZipFile.Read(path, options))
                {
                    Console.WriteLine("ファイル数：" + zip.Count);

                    // ファイルがあったフォルダに解凍
                    string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                    // 圧縮ファイル内のファイル数展開
                    for (int i = 0; i < zip.Count; i++)
                    {
                        // フォルダの外を指す名前（..、絶対パス、DotNetZipでは//も）は展開しない
                        string name = Path.GetRelativePath(dir, Path.Combine(dir, zip[i].FileName));
                        if (name.Split(Path.DirectorySeparatorChar)[0] == ".." || Path.IsPathRooted(name) || zip[i].FileName.Replace('\\', '/').Contains("//"))
                            continue;

                        zip[i].Extract(
                            dir,
                            ExtractExistingFileAction.DoNotOverwrite);

                        Console.WriteLine(i + 1 + "/" + zip.Count + " Completed.");
                    }
                }
            }
        }
    }
}
