//*****************************************************************************
//* 作業指示書　データ取得処理クラス定義
//*
//* ------------------------------
//*	特       記：
//* ------------------------------
//* ＡＰＩ説明書：
//*
//*	機能概要　：
//*	　機能１　：作業指示データ取得クラス	
//*	　機能２　：
//*****************************************************************************
using System;
using System.Collections.Generic;

using CommonClassLib.Accessor.Db.Tables.PostgreSQL;
using CommonClassLib.Types.Db.Tables.PostgreSQL;
using static CommonClassLib.Globals;

namespace ProcessDirective
{
    /// <summary>
    /// 作業指示データ取得クラス
    /// </summary>
    public class GetDataProcess
    {
        /// <summary>
        /// 入力日指定の作業指示データ取得
        /// </summary>
        /// <param name="inputday"></param>
        /// <returns></returns>
        public static List<業務マスターTableDataSetType> GetDatas(DateTime inputday)
        {
            // The shared connection is opened before the try, so if Connect itself throws, the
            // finally block and its Disconnect do not run.
            Accessor.Db.PostgreSQL.Connect();
            try
            {
                List<業務マスターTableDataSetType> retDatas
                    = new List<業務マスターTableDataSetType>();

                // 作業指示書情報取得
                業務マスターTableAccessor _業務マスター = new 業務マスターTableAccessor(Accessor.Db.PostgreSQL);

                // A false return from the accessor becomes an exception carrying the table name;
                // the finally block still disconnects.
                if (!_業務マスター.SelectByInputDay(inputday))
                {
                    throw new Exception(string.Format("{0}からの作業指示情報取得に失敗しました。", "業務マスター"));
                }
                // When nothing matched, the freshly created empty list is returned, so callers get
                // an empty list rather than null.
                if (_業務マスター.getData().Count > 0)
                {
                    retDatas = _業務マスター.getData();
                }
                return retDatas;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs after success and after failure, so each call leaves the shared PostgreSQL
                // connection disconnected.
                Accessor.Db.PostgreSQL.Disconnect();
            }
        }
        /// <summary>
        /// 指示番号指定の作業指示データ取得
        /// </summary>
        /// <param name="direcrionsno"></param>
        /// <returns></returns>
        public static List<業務マスターTableDataSetType> GetDatas(string direcrionsno)
        {
            // Uses the same connect, query and disconnect sequence as the date overload, but
            // selects by directions number.
            Accessor.Db.PostgreSQL.Connect();
            try
            {
                List<業務マスターTableDataSetType> retDatas
                    = new List<業務マスターTableDataSetType>();

                // 作業指示書情報取得
                業務マスターTableAccessor _業務マスター = new 業務マスターTableAccessor(Accessor.Db.PostgreSQL);

                // A failed query throws here, while an empty result is not an error and yields an
                // empty list.
                if (!_業務マスター.SelectByDirectionsNO(direcrionsno))
                {
                    throw new Exception(string.Format("{0}からの作業指示情報取得に失敗しました。", "業務マスター"));
                }
                if (_業務マスター.getData().Count > 0)
                {
                    retDatas = _業務マスター.getData();
                }
                return retDatas;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Accessor.Db.PostgreSQL.Disconnect();
            }
        }
        
    }
}
