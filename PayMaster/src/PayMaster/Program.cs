/*
 * Starts PayMaster. Application_Startup reads the init file next to the executable into Globals,
 * creates the shared Accessor and loads the logged-in staff from the first command-line argument.
 * If any step throws, it shows the error and returns false. Main opens the PayMaster form only
 * when startup succeeded, so the form can rely on Globals and LoginUserData being set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using CommonClassLib;
using CommonClassLib.Initialize;
using CommonClassLib.Accessor;
using CommonProcessLib.Types;
using CommonProcessLib.Process;

namespace PayMaster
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
                Application.Run(new PayMaster());
            }
        }

        /// <summary>
        /// アプリケーションの起動処理
        /// </summary>
        private static bool Application_Startup()
        {
            try
            {
                // 初期化パラメータの初期化
                string path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\" + Globals.InitFileName;
                Globals.InitParam = new InitializingInfo(path);

                // 初期化パラメータの読み込み
                Globals.InitParam.Read();

                // アクセッサーの初期化
                Globals.Accessor = new Accessor(Globals.InitParam);

                // 起動パラメータの確認
                string[] args = Environment.GetCommandLineArgs();
                // GetCommandLineArgs puts the program path at index 0, so a length of 1 means the
                // tool was started without a staff id.
                if (args.Length == 1) throw new Exception("ログイン画面から起動して下さい。");

                // スタッフ情報の取得
                LoginUserData.StaffData = StaffInfo.GetData(Int32.Parse(args[1]));

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a non-numeric staff id, ends startup with false so no
                // form opens.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
