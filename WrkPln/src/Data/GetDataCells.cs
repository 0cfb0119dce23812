/*
 * Builds the DataTables that fill the work-plan grid's combo columns, from master lists and from
 * one direct database query. The process, work and detail tables keep only masters whose send
 * division is "0". The detail table also gets one blank row per work, keyed by int.MaxValue, which
 * the grid turns back into a null detail ID. The instruction-number list is read by SQL with one
 * entry per number, and each entry carries a shortened job name in parentheses that the grid
 * strips off again when it converts rows. Every method rethrows its exceptions to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CommonProcessLib.Process;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.DirectDbAccess.process;

namespace WrkPln.Data
{
    /// <summary>
    /// Holds no state: every method is static and reads its masters again on each call.
    /// </summary>
    public class GetDataCells
    {
        /// <summary>
        /// 生産工程データ（SQLから送信区分を入れてコミットしても反映されない）を取得
        /// </summary>
        /// <returns></returns>
        public static DataTable GetProductionData()
        {
            try
            {
                DataTable retDatas = new DataTable();
                List<工程マスターTableDataSetType> orgDatas = ProductionInfo.GetDatas();

                retDatas.Columns.Add(new DataColumn(工程マスターTableFieldsType.工程ID.Name, typeof(int)));
                retDatas.Columns.Add(new DataColumn(工程マスターTableFieldsType.工程名.Name, typeof(string)));

                foreach (var data in orgDatas)
                {
                    // Only rows whose send division equals "0" are kept; any other value,
                    // including null, is dropped.
                    if (data.送信区分 == "0")
                    {
                        retDatas.Rows.Add(new object[] { data.工程ID, data.工程名 });
                    }
 
                }
                return retDatas;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// 作業データを取得
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWorkData()
        {
            try
            {
                DataTable retDatas = new DataTable();
                List<作業マスターTableDataSetType> orgDatas = WorkInfo.GetDatas();

                retDatas.Columns.Add(new DataColumn(作業マスターTableFieldsType.作業ID.Name, typeof(int)));
                retDatas.Columns.Add(new DataColumn(作業マスターTableFieldsType.作業名.Name, typeof(string)));
                retDatas.Columns.Add(new DataColumn(作業マスターTableFieldsType.工程ID.Name, typeof(int)));
                retDatas.Columns.Add(new DataColumn(作業マスターTableFieldsType.判定区分.Name, typeof(string)));

                foreach (var data in orgDatas)
                {
                    //取得データ（送信区分0）から、工程ID:7 作業ID:4を除く
                    if (data.送信区分 == "0" && !(data.工程ID == 7 && data.作業ID == 4))
                    {
                        retDatas.Rows.Add(new object[] { data.作業ID, data.作業名, data.工程ID, data.判定区分 });
                    }

                }
                return retDatas;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// 作業詳細データ（SQLから送信区分を入れてコミットしても反映されない）を取得
        /// 作業詳細に空白の選択肢を追加
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWorkDetailData()
        {
            try
            {
                DataTable retDatas = new DataTable();
                List<作業詳細マスターTableDataSetType> orgDatas = WorkDetailInfo.GetDatas();

                retDatas.Columns.Add(new DataColumn(作業詳細マスターTableFieldsType.作業詳細ID.Name, typeof(int)));
                retDatas.Columns.Add(new DataColumn(作業詳細マスターTableFieldsType.作業詳細名.Name, typeof(string)));
                retDatas.Columns.Add(new DataColumn(作業詳細マスターTableFieldsType.工程ID.Name, typeof(int)));
                retDatas.Columns.Add(new DataColumn(作業詳細マスターTableFieldsType.作業ID.Name, typeof(int)));

                foreach (var data in orgDatas)
                {
                    if (data.送信区分 == "0")
                    {
                        retDatas.Rows.Add(new object[] { data.作業詳細ID, data.作業詳細名, data.工程ID, data.作業ID });
                    }
                }

                //作業ごとに空白の作業詳細行を追加する（作業詳細IDはint.MaxValue）
                List<作業マスターTableDataSetType> workDatas = WorkInfo.GetDatas();
                // Blank rows are added for every work master regardless of send division, so a
                // work whose details were all filtered out still offers the blank choice.
                foreach (var data in workDatas)
                {
                    // The single space keeps the displayed text of the blank choice non-empty, and
                    // int.MaxValue lets ConvertToObjectData recognise it.
                    retDatas.Rows.Add(new object[] { int.MaxValue, " ", data.工程ID, data.作業ID });
                }

                return retDatas;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// 作業指示書Noデータを作る
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWorkIndicationNoData()
        {
            try
            {
                DataTable retDatas = new DataTable();
                List<object> orgDatas = GetWorkIndicationNoDataForList();

                retDatas.Columns.Add(new DataColumn(日報データテーブルTableFieldsType.作業指示書No.Name, typeof(string)));

                foreach (var data in orgDatas)
                {
                    // Each entry is already the combined number(job) text built by AppendJobName.
                    retDatas.Rows.Add(new string[] { data.ToString() });
                }
                //末尾に空白の選択肢を追加する
                retDatas.Rows.Add(new string[] { " " });
                // The blank ' ' row comes last, and the grid stores whitespace as no instruction
                // number.
                return retDatas;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// 作業指示書Noデータを作る
        /// </summary>
        /// <returns></returns>
        public static List<object> GetWorkIndicationNoDataForList()
        {
            try
            {
                List<訪問ランクマスターTableDataSetType> visitRankMasters = VisitRankInfo.GetDatas();

                //訪問ランク名と一致する集計用指示書Noを除外する条件を作る
                string sql = string.Empty;
                int cnt = 0;
                // Adds one exclusion per visit-rank name, with 'where' before the first and 'and'
                // before the rest. Single quotes in a name are doubled so that the SQL literal
                // stays intact.
                foreach (var data in visitRankMasters)
                {
                    if (cnt == 0)
                    {
                        sql += string.Format(" where ");
                    }
                    else
                    {
                        sql += string.Format(" and ");
                    }
                    sql += string.Format("集計用指示書no <> '{0}'", (data.訪問ランク名 ?? string.Empty).Replace("'", "''"));
                    cnt++;
                }

                //作業終了日または納入終了日が未設定の業務を対象とする
                sql = string.Format("SELECT DISTINCT 集計用指示書no, jobname FROM 業務マスター {0} " +
                    (cnt == 0 ? "where" : "and") + " (業務マスター.作業終了日 is null or 業務マスター.納入終了日 is null) ORDER BY 集計用指示書no DESC, jobname ASC",
                    sql);

                //データを取得
                DbAccesser dbAccesser = new DbAccesser();

                List<object> tmpRetDatas = new List<object>();

                // The completion condition is joined with 'where' when there are no ranks and with
                // 'and' otherwise. Rows come back ordered by number descending and then job name
                // ascending, so rows with the same number are adjacent.
                var orgDatas = dbAccesser.SelectData(sql);

                string lastWIno = string.Empty;
                foreach (var data in orgDatas)
                {
                    // Only the first row of each number is kept, which is the one with the first
                    // job name in that order. For example, (N1, Alpha) and (N1, Beta) give the
                    // single entry N1(Alpha). Because the comparison starts from an empty string,
                    // a first row with an empty number is skipped.
                    if (!lastWIno.Equals(data[0].ToString()))
                    {
                        string no = data[0].ToString();
                        string jobName = data[1].ToString();

                        string workIndicationNo = AppendJobName(no, jobName);
                        tmpRetDatas.Add(workIndicationNo);
                        lastWIno = data[0].ToString();
                    }
                }

                return tmpRetDatas;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// 作業指示書NoにJobNameをくっつける
        /// </summary>
        /// <param name="no"></param>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public static string AppendJobName(string no, string jobName)
        {
            try
            {
                // A null or empty job name still produces the parentheses, so number N1 gives
                // N1().
                if (string.IsNullOrEmpty(jobName))
                {
                    //ブランクだったら空文字にしてComboBoxにJobNameを表示しないようにしておく
                    jobName = string.Empty;
                }

                // Names longer than 10 characters are cut to their first 10; for example, a
                // 14-character name keeps characters 0 to 9.
                if (jobName.Length > 10)
                {
                    jobName = jobName.Remove(10);
                }
                // ConvertToObjectData cuts the text at this '(' to recover the number.
                string result = string.Format("{0}({1})", no, jobName);

                return result;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// 訪問ランクデータを取得
        /// </summary>
        /// <returns></returns>
        public static DataTable GetVisitRankData()
        {
            try
            {
                DataTable retDatas = new DataTable();
                List<訪問ランクマスターTableDataSetType> orgDatas = VisitRankInfo.GetDatas();

                retDatas.Columns.Add(new DataColumn(訪問ランクマスターTableFieldsType.訪問ランクID.Name, typeof(int)));
                retDatas.Columns.Add(new DataColumn(訪問ランクマスターTableFieldsType.訪問ランク名.Name, typeof(string)));

                foreach (var data in orgDatas)
                {
                    // Unlike the other masters, visit ranks are not filtered by send division.
                    retDatas.Rows.Add(new object[] { data.訪問ランクID, data.訪問ランク名 });
                }
                return retDatas;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
