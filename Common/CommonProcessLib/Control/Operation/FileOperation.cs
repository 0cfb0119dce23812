/*
 * Wraps File and Directory calls, first turning every backslash in a path into this platform's
 * separator, so Windows-style paths also work where the separator is '/'.
 */
using System.IO;

namespace CommonProcessLib.Control.Operation
{
    /// <summary>
    /// ファイル操作。パスの「\」はこの環境の区切り文字に置き換える
    /// </summary>
    public static class FileOperation
    {
        private static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// フォルダ内のファイル（フォルダが無ければ null）
        /// </summary>
        public static string[] GetFiles(string dir)
        {
            string path = LocalPath(dir);
            // Returns null rather than an empty array when the folder is missing, so callers must
            // check for null.
            return Directory.Exists(path) ? Directory.GetFiles(path) : null;
        }

        public static void Delete(string path)
        {
            File.Delete(LocalPath(path));
        }

        /// <summary>
        /// コピー先のフォルダが無ければ作ってコピーする
        /// </summary>
        public static bool Copy(string srcFile, string destDir, string destFileName, bool overwrite)
        {
            string dir = LocalPath(destDir);
            Directory.CreateDirectory(dir);
            File.Copy(LocalPath(srcFile), Path.Combine(dir, destFileName), overwrite);
            // Always returns true; failures surface as exceptions from File.Copy, e.g. when the
            // target exists and overwrite is false.
            return true;
        }
    }
}
