/*
 * Starts the WinForms app by reading the init file beside the executable, building the global
 * Accessor from it and loading the logged-in staff record from the first command-line argument.
 * WrkPlnForm opens only after these steps succeed; any startup exception is shown in a message box
 * and the app ends without the form.
 */
using System;
using System.Windows.Forms;

using CommonClassLib;
using CommonClassLib.Initialize;
using CommonClassLib.Accessor;

using System.IO;
using System.Reflection;
using CommonProcessLib.Process;
using CommonProcessLib.Types;

namespace WrkPln
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			// Must run before the first window is created, or WinForms throws
			// InvalidOperationException.
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

			// 起動時処理
			if (Application_Startup())
			{
                System.Windows.Forms.Application.Run(new WrkPlnForm());
			}
		}

		/// <summary>
		/// アプリケーション起動時の処理
		/// </summary>
		static bool Application_Startup()
		{
            try
            {
				// 実行ディレクトリパス
				string exeDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

				// 初期設定ファイルパス
				string initFilePath = exeDir + @"\" + Globals.InitFileName;

				// 初期設定情報クラスを作成する
				Globals.InitParam = new InitializingInfo(initFilePath);
				// The Accessor below is built from InitParam only after Read has loaded the file.
				Globals.InitParam.Read();

				// アクセッサを生成して初期化する
                Globals.Accessor = new Accessor(Globals.InitParam);

                //  起動時の引数
                string[] cmds = System.Environment.GetCommandLineArgs();

                //  引数が無い場合
                if (cmds.Length == 1)
                {
                    // GetCommandLineArgs puts the executable path first, so Length 1 means no
                    // argument; cmds[1] must parse as an integer staff ID.
                    throw new Exception("ログイン画面から起動して下さい。");
                }
                //  ログインユーザー情報を保持
                LoginUserData.StaffData = StaffInfo.GetData(int.Parse((cmds[1])));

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
