/*
 * Starts the receivables output tool. It loads the init file beside the executable into Globals,
 * builds the shared Accessor, and loads the logged-in staff from the id given as the first
 * command-line argument. Only then does it open SellTakesResidualForm; any failure shows an error
 * and exits without a window.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using CommonClassLib;
using CommonClassLib.Initialize;
using CommonClassLib.Accessor;
using CommonProcessLib.Types;
using CommonProcessLib.Process;

namespace SellTakesResidual
{
    static class Program
    {
        /// <summary>
        /// 売掛残出力のメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                Globals.InitParam = new InitializingInfo(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\" + Globals.InitFileName);
                Globals.InitParam.Read();
                Globals.Accessor = new Accessor(Globals.InitParam);

                string[] args = Environment.GetCommandLineArgs();
                // Index 0 is the program path, so a length of 1 means no staff id was passed.
                if (args.Length == 1) throw new Exception("ログイン画面から起動して下さい。");
                LoginUserData.StaffData = StaffInfo.GetData(Int32.Parse(args[1]));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new SellTakesResidualForm());
        }
    }
}
