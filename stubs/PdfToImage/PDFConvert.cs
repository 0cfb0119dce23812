// Stand-in for the outside library PdfToImage.PDFConvert (a Ghostscript wrapper that needs gsdll32.dll),
// which cannot be had here. It does the same conversion by running Debian's Ghostscript (`gs`, package
// `ghostscript`, installed by the project's scripts) and is compiled into ProcessDirective.
using System.Diagnostics;
using System.IO;

namespace PdfToImage
{
    /// <summary>
    /// PDF を画像に変換する（Ghostscript の gs コマンドで）
    /// </summary>
    public class PDFConvert
    {
        /// <summary>
        /// 変換する最初のページ（-1 なら指定なし）
        /// </summary>
        public int FirstPageToConvert { get; set; } = -1;

        /// <summary>
        /// 変換する最後のページ（-1 なら指定なし）
        /// </summary>
        public int LastPageToConvert { get; set; } = -1;

        /// <summary>
        /// JPEG の品質（0 以下なら gs の既定値）
        /// </summary>
        public int JPEGQuality { get; set; }

        /// <summary>
        /// gs の出力デバイス（"jpeg" など）
        /// </summary>
        public string OutputFormat { get; set; } = "jpeg";

        /// <summary>
        /// inputFile を outputFile に変換する。gs が正常終了したら true
        /// </summary>
        public bool Convert(string inputFile, string outputFile)
        {
            string args = "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=" + OutputFormat;
            if (JPEGQuality > 0) args += " -dJPEGQ=" + JPEGQuality;
            if (FirstPageToConvert > 0) args += " -dFirstPage=" + FirstPageToConvert;
            if (LastPageToConvert > 0) args += " -dLastPage=" + LastPageToConvert;
            args += " \"-sOutputFile=" + LocalPath(outputFile) + "\" \"" + LocalPath(inputFile) + "\"";

            var info = new ProcessStartInfo("gs", args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
            };
            using (Process gs = Process.Start(info))
            {
                gs.WaitForExit();
                return gs.ExitCode == 0 && File.Exists(LocalPath(outputFile));
            }
        }

        private static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
