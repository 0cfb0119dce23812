//*****************************************************************************
//* セルデータ取得処理クラス定義
//*
//* ------------------------------
//*	特       記：
//* ------------------------------
//* ＡＰＩ説明書：
//*
//*	機能概要　：
//*	　機能１　：セルデータ取得機能	
//*	　機能２　：
//*****************************************************************************
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using CommonProcessLib.Process;

namespace ProcessDirective.Data
{
    /// <summary>
    /// セルデータ取得処理クラス
    /// </summary>
    public class GetDataCells
    {
        /// <summary>
        /// 名称データ取得
        /// </summary>
        /// <returns>テーブルデータ</returns>
        public static DataTable GetCellDataName()
        {
            try
            {
                // Builds a one-column table holding a single empty-string row instead of reading
                // anything from the database.
                DataTable returnValue = new DataTable();
                // テーブルの列を定義
                returnValue.Columns.Add(new DataColumn("データ名", typeof(string)));

                // Without this row the table would have no entries; with one value, Rows.Add fills
                // the only column.
                returnValue.Rows.Add("");

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 材質データ取得
        /// </summary>
        /// <returns>テーブルデータ</returns>
        public static DataTable GetCellMaterialData()
        {
            try
            {
                DataTable returnValue = new DataTable();

                // Rows are added in the order MaterialHardness.GetDatas returns them, without
                // sorting, unlike the colour table.
                List<材質硬度マスターTableDataSetType> list = MaterialHardness.GetDatas();

                
                // テーブルの列を定義
                returnValue.Columns.Add(new DataColumn(材質硬度マスターTableFieldsType.材質硬度ID.Name, typeof(string)));
                // Column names are taken from the master table's field names, so the ID is in the
                // first column and the display name in the second, and callers look up columns by
                // those same field names.
                returnValue.Columns.Add(new DataColumn(材質硬度マスターTableFieldsType.材質硬度名.Name, typeof(string)));

                // 行の作成
                foreach (材質硬度マスターTableDataSetType data in list)
                {
                    // Each master record becomes one ID and name row; an empty list yields a table
                    // with both columns and no rows.
                    returnValue.Rows.Add(data.材質硬度ID, data.材質硬度名);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                // Any exception from the master lookup propagates to the caller, and no partly
                // filled table is returned.
                throw ex;
            }
        }

        /// <summary>
        /// 色データ取得
        /// </summary>
        /// <returns>テーブルデータ</returns>
        public static DataTable GetCellColorData()
        {
            try
            {
                DataTable returnValue = new DataTable();

                // Only colour records for section "1" are fetched. The list is then sorted in
                // place by colour name before any row is built.
                List<色マスターTableDataSetType> list = Color.GetDataBySection("1");

                // 配列を色名順に並び替え
                list.Sort(delegate(色マスターTableDataSetType x, 色マスターTableDataSetType y) { return String.Compare(x.色名, y.色名); });

                // テーブルの列を定義
                returnValue.Columns.Add(new DataColumn(色マスターTableFieldsType.色ID.Name, typeof(string)));
                // String.Compare is culture-sensitive, so the order follows the current culture's
                // rules for 色名, and a null name sorts before every non-null name.
                returnValue.Columns.Add(new DataColumn(色マスターTableFieldsType.色名.Name, typeof(string)));

                // 行の作成
                foreach (色マスターTableDataSetType data in list)
                {
                    // Rows follow the sorted list, so row 0 holds the colour whose name sorts
                    // first.
                    returnValue.Rows.Add(data.色ID, data.色名);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 表面処理データの取得
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCellFinishingData()
        {
            try
            {
                DataTable returnValue = new DataTable();

                // Built the same way as the material table, from SurfaceTreatment.GetDatas and in
                // the returned order.
                List<表面処理マスターTableDataSetType> list = SurfaceTreatment.GetDatas();
                
                // テーブルの列を定義
                returnValue.Columns.Add(new DataColumn(表面処理マスターTableFieldsType.表面処理ID.Name, typeof(string)));
                returnValue.Columns.Add(new DataColumn(表面処理マスターTableFieldsType.表面処理名.Name, typeof(string)));

                // 行の作成
                foreach (表面処理マスターTableDataSetType data in list)
                {
                    returnValue.Rows.Add(data.表面処理ID, data.表面処理名);
                }
                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 塗装仕様テーブル
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCellPaintData()
        {
            try
            {
                DataTable returnValue = new DataTable();

                // Rows come from CoatingSpecification.GetDatas in the returned order, with ID and
                // name columns as in the other master tables.
                List<塗装仕様マスターTableDataSetType> list = CoatingSpecification.GetDatas();

                // テーブルの列を定義
                returnValue.Columns.Add(new DataColumn(塗装仕様マスターTableFieldsType.塗装仕様ID.Name, typeof(string)));
                returnValue.Columns.Add(new DataColumn(塗装仕様マスターTableFieldsType.塗装仕様名.Name, typeof(string)));

                // 行の作成
                foreach (塗装仕様マスターTableDataSetType data in list)
                {
                    returnValue.Rows.Add(data.塗装仕様ID, data.塗装仕様名);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 手配先テーブル
        /// </summary>
        /// <returns></returns>
        public static DataTable GetCellArrangementsAheadData()
        {
            try
            {
                DataTable returnValue = new DataTable();

                // Rows come from ArrangementsAhead.GetDatas in the returned order, with ID and
                // name columns as in the other master tables.
                List<手配先マスターTableDataSetType> list = ArrangementsAhead.GetDatas();

                // テーブルの列を定義
                returnValue.Columns.Add(new DataColumn(手配先マスターTableFieldsType.手配先ID.Name, typeof(string)));
                returnValue.Columns.Add(new DataColumn(手配先マスターTableFieldsType.手配先名.Name, typeof(string)));

                // 行の作成
                foreach (手配先マスターTableDataSetType data in list)
                {
                    returnValue.Rows.Add(data.手配先ID, data.手配先名);
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
