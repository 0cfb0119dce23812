/*
 * Loads settings from a key=value text file into the DB, NAS and Mode groups and builds the Npgsql
 * connection string from the DB group. The constructor only stores the path, so the values keep
 * their defaults until Read is called. Keys missing from the file leave the matching defaults
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CommonClassLib.Initialize
{
    /// <summary>
    /// 初期設定ファイル（「キー=値」の行）の内容
    /// </summary>
    public class InitializingInfo
    {
        public class DbInfo
        {
            /// <summary>
            /// Used when the file has no DB.Host or DB.Port: the local host and PostgreSQL's
            /// standard port 5432.
            /// </summary>
            public string Host = "127.0.0.1";
            public int Port = 5432;
            public string Database = "";
            public string User = "";
            public string Password = "";
        }

        public class NasInfo
        {
            public string GeneralAffairsPath = "";
            public string ManagerFormatPath = "";
        }

        public class ModeInfo
        {
            public string AppMode = "";
        }

        private readonly string filePath;

        public string VERSION { get; private set; } = "";
        public DbInfo Db { get; } = new DbInfo();
        public NasInfo NAS { get; } = new NasInfo();
        public ModeInfo Mode { get; } = new ModeInfo();

        public InitializingInfo(string filePath)
        {
            this.filePath = filePath;
        }

        /// <summary>
        /// 初期設定ファイルを読み込む
        /// </summary>
        public void Read()
        {
            // Backslashes become the platform separator, so a Windows-style relative path such as
            // config\Initialize.ini also works on other systems.
            string path = filePath.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("初期設定ファイルが存在しません。" + path);
            }
            var values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string text = line.Trim();
                int pos = text.IndexOf('=');
                // Blank lines, lines starting with # and lines without = are ignored; only the
                // first = splits, so a value may itself contain =, e.g. DB.Password=a=b gives a=b.
                if (text.Length == 0 || text.StartsWith("#") || pos < 0) continue;
                // A repeated key keeps its last value, and keys are matched case-sensitively.
                values[text.Substring(0, pos).Trim()] = text.Substring(pos + 1).Trim();
            }
            string value;
            if (values.TryGetValue("VERSION", out value)) VERSION = value;
            if (values.TryGetValue("DB.Host", out value)) Db.Host = value;
            // A non-numeric DB.Port throws FormatException from int.Parse, leaving the settings
            // after it unread.
            if (values.TryGetValue("DB.Port", out value)) Db.Port = int.Parse(value);
            if (values.TryGetValue("DB.Database", out value)) Db.Database = value;
            if (values.TryGetValue("DB.User", out value)) Db.User = value;
            if (values.TryGetValue("DB.Password", out value)) Db.Password = value;
            if (values.TryGetValue("NAS.GeneralAffairsPath", out value)) NAS.GeneralAffairsPath = value;
            if (values.TryGetValue("NAS.ManagerFormatPath", out value)) NAS.ManagerFormatPath = value;
            if (values.TryGetValue("Mode.AppMode", out value)) Mode.AppMode = value;
        }

        /// <summary>
        /// Npgsql の接続文字列
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // Builds the string from the current values each time, so it reflects Read only
                // when read after that call; the User setting goes into the Username key.
                return string.Format("Host={0};Port={1};Database={2};Username={3};Password={4}",
                    Db.Host, Db.Port, Db.Database, Db.User, Db.Password);
            }
        }
    }
}
