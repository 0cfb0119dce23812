/*
 * Shows the standard Windows save and open file dialogs, both starting at the user's desktop, and
 * hands the chosen path back through a ref parameter. Each helper builds its dialog, shows it
 * modally, copies the path out only when the user presses OK, disposes the dialog and returns the
 * DialogResult, so callers must check that result before trusting the string.
 */
using System;
using System.Windows.Forms;

namespace Common
{
    public class CommonFileDialog
    {
        /// <summary>
        /// カスタムsaveFileDialog
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <param name="newFileName">デフォルトファイル名</param>
        /// <param name="Filter">フイルタ</param>
        /// <returns></returns>
        public static DialogResult showSaveFileDialog(ref string FileName,string newFileName,string Filter)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = newFileName;
            dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            dlg.Filter = Filter;
            dlg.FilterIndex = 1;
            dlg.Title = "保存先のファイルを選択してください";
            dlg.RestoreDirectory = true;
            // OverwritePrompt makes the dialog ask before an existing file is accepted, so a
            // returned path may name a file the user agreed to replace.
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;
            DialogResult result = dlg.ShowDialog();

            // On Cancel the caller's variable keeps whatever it held before the call.
            if (result == DialogResult.OK)
            {
                FileName = dlg.FileName;
            }
            // The path has already been copied out, so disposing here loses nothing.
            dlg.Dispose();

            return result;
        }

        public static DialogResult showLoadFileDialog(ref string FileName)
        {
            OpenFileDialog dlg = new OpenFileDialog();


            dlg.FileName = string.Empty;
            dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            dlg.Filter = "Excelファイル(*.xls)|*.xls;";

            dlg.FilterIndex = 2;
            dlg.Title = "開くファイルを選択してください";
            dlg.RestoreDirectory = true;
            // CheckFileExists means the open dialog only returns OK for a file that exists.
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;

            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                FileName = dlg.FileName;
            }
            dlg.Dispose();

            return result;
        }
    }
}
