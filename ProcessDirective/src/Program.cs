/*
 * Starts the menu screen once startup has succeeded. Startup reads the settings file kept beside
 * the executable, builds the shared accessor, and loads the staff record for the ID passed as the
 * first command-line argument. Any failure along the way is shown in a message box, and the
 * application then exits without opening a window.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CommonClassLib;
using CommonClassLib.Initialize;
using CommonProcessLib.Process;
using CommonProcessLib.Types;

namespace ProcessDirective
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (Application_Startup())
            {
                Application.Run(new ProcessDirectiveMenuForm());
            }
        }

        private static bool Application_Startup()
        {
            try
            {
                // 初期化情報読み込み
                string initFilePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + Globals.InitFileName;
                Globals.InitParam = new InitializingInfo(initFilePath);
                Globals.InitParam.Read();

                // アクセサを生成
                Globals.Accessor = new CommonClassLib.Accessor.Accessor(Globals.InitParam);

                // ログイン画面から渡された社員ID
                string[] args = Environment.GetCommandLineArgs();
                // args[0] is the executable path, so a length of 1 means no staff ID was passed.
                if (args.Length == 1)
                {
                    throw new Exception("ログイン画面から起動して下さい。");
                }
                // A non-numeric argument makes int.Parse throw, which lands in the catch below and
                // stops startup.
                LoginUserData.StaffData = StaffInfo.GetData(int.Parse(args[1]));
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
        }
    }
}
