/*
 * Reads employees from 社員マスター on a connection opened and disposed per call, wrapping each row in
 * StaffData. The single-row read throws when the id is missing, so it never returns null. The list
 * reads either include everyone or drop those whose 退社日 has passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonClassLib;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Types;

namespace CommonProcessLib.Process
{
    /// <summary>
    /// 社員マスターの読み込み
    /// </summary>
    public static class StaffInfo
    {
        /// <summary>
        /// Only these four columns are selected, so any other field of the row objects keeps its
        /// default value.
        /// </summary>
        private const string SELECT = "SELECT 社員id, 氏名, 権限コード, 退社日 FROM 社員マスター ";

        /// <summary>
        /// 社員IDの社員（無ければ例外）
        /// </summary>
        public static StaffData GetData(int 社員ID)
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                var rows = db.Query<社員マスターTableDataSetType>(SELECT + "WHERE 社員id = @p0", 社員ID);
                if (rows.Count == 0)
                {
                    // The exception escapes the using block, which still disposes the connection;
                    // startup code relies on this to report an unknown ID.
                    throw new Exception(string.Format("社員ID {0} は社員マスターに存在しません。", 社員ID));
                }
                return new StaffData(rows[0]);
            }
        }

        /// <summary>
        /// 全社員（退社した社員も含む）
        /// </summary>
        public static List<StaffData> GetDatas()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                return db.Query<社員マスターTableDataSetType>(SELECT + "ORDER BY 社員id")
                    .Select(row => new StaffData(row)).ToList();
            }
        }

        /// <summary>
        /// 退社していない社員
        /// </summary>
        public static List<StaffData> GetWithoutGoOffWorkDay()
        {
            using (var db = Globals.Accessor.Db.PostgreSQL.Open())
            {
                // A 退社日 later than the current local time still counts as employed. Someone
                // leaving later today is listed, while a 退社日 equal to or before now is left out.
                return db.Query<社員マスターTableDataSetType>(SELECT + "WHERE 退社日 IS NULL OR 退社日 > @p0 ORDER BY 社員id", DateTime.Now)
                    .Select(row => new StaffData(row)).ToList();
            }
        }
    }
}
