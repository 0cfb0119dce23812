using System;
using System.IO;
using CommonClassLib;
using CommonClassLib.Initialize;
using CommonProcessLib.Process;
using CommonProcessLib.Types;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Support
{
    /// <summary>
    /// Does what each Program.cs does at start: reads the init file beside the test assembly,
    /// builds the accessor and logs in as the given staff member.
    /// </summary>
    public static class TestEnvironment
    {
        public static void Start(int staffId = 1)
        {
            if (Globals.InitParam == null)
            {
                Globals.InitParam = new InitializingInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Globals.InitFileName));
                Globals.InitParam.Read();
                Globals.Accessor = new CommonClassLib.Accessor.Accessor(Globals.InitParam);
            }
            LoginUserData.StaffData = StaffInfo.GetData(staffId);
        }

        /// <summary>
        /// Runs SQL for a test's own rows, on a connection of its own.
        /// </summary>
        public static void Sql(string sql, params object[] values)
        {
            Start();
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                db.Execute(sql, values);
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            Start();
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Scalar(sql, values);
            }
        }
    }
}
