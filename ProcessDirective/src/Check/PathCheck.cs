//*****************************************************************************
//* パス検査クラス定義
//*
//* ------------------------------
//*	特       記：
//* ------------------------------
//* ＡＰＩ説明書：
//* parameter : nas指定保存場所(nas指定ないでもC指定ならnas"")、path保存方法決め（選択パス）
//*	機能概要　：
//*	　機能１　：データディレクトリのパスチェック	
//*	　機能２　：
//*****************************************************************************
using System;

namespace ProcessDirective.Check
{
	/// <summary>
	/// Chooses a directory to register for saving by trying candidate directories in a fixed order
	/// and falling back to the C drive root; the chosen path is kept in registPath and read back
	/// through GetRegistPath.
	/// </summary>
	public class PathCheck
	{
        /// <summary>
        /// Base directory that the image and production subfolder names are appended to; the
        /// single-argument constructor sets it equal to nas.
        /// </summary>
        private string path;
        /// <summary>
        /// Written by every CheckPath call and null until one of the Check methods has run.
        /// </summary>
        private string registPath;
        /// <summary>
        /// Second fallback directory, tried after path when the requested subfolder is missing.
        /// </summary>
        private string nas = string.Empty;
        private static string IMAGE_PATH = "image";
        private static string PRODUCTION_PATH = "production";
        private static string C_DRIVE_PATH = @"C:\";
        /// <summary>
        /// Tells the caller which candidate supplied registPath; TYPE_SELECT is returned both when
        /// path itself exists and when nas exists, so the result alone cannot tell the two apart.
        /// </summary>
        public enum RETURN_CHECK_TYPE
        {
            TYPE_IMAGE,
            TYPE_PRODUCTION,
            TYPE_DATADIRECTORY,
            TYPE_NAS,
            TYPE_SELECT,
            TYPE_C_DRIVE

        }
        /// <summary>
        /// Internal request kinds; each one selects which directory CheckPath tests first.
        /// </summary>
        private enum CHECK_TYPE
        {
            TYPE_IMAGE,
            TYPE_PRODUCTION,
            TYPE_DATADIRECTORY
        }


		public PathCheck(string path,string nas)
		{
            this.nas = nas;
            this.path = path;
		}

        /// <summary>
        /// With only nas given, path and nas are the same string, so the image and production
        /// fallbacks test that directory twice before reaching the C drive root.
        /// </summary>
        public PathCheck(string nas)
        {
            this.nas = nas;
            this.path = nas;
        }

        /// <summary>
        /// データディレクトリパスチェック
        /// </summary>
        /// <returns>チェック結果の種別</returns>
        public RETURN_CHECK_TYPE CheckPathForDataDirectory()
        {
            try
            {
                return this.CheckPath(CHECK_TYPE.TYPE_DATADIRECTORY);
            }
            catch (Exception ex)
            {
                throw  ex;
            }
        }

        /// <summary>
        /// 見積参照に製番パスチェック
        /// </summary>
        /// <returns>チェック結果の種別</returns>
        public RETURN_CHECK_TYPE CheckPathForProduction()
        {
            try
            {
                return this.CheckPath(CHECK_TYPE.TYPE_PRODUCTION);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 見積参照に画像パスチェック
        /// </summary>
        /// <returns>チェック結果の種別</returns>
        public RETURN_CHECK_TYPE CheckPathForImage()
        {
            try
            {
                return this.CheckPath(CHECK_TYPE.TYPE_IMAGE);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read after a Check call to get the directory that call selected.
        /// </summary>
        public string GetRegistPath
        {
            get { return this.registPath; }
        }

        /// <summary>
        /// Every return path writes registPath first, so the returned kind and GetRegistPath always
        /// describe the same, most recent call.
        /// </summary>
        private RETURN_CHECK_TYPE CheckPath(CHECK_TYPE type)
        {
            try
            {
                string pathWk = null;
                bool isExists = false;
                RETURN_CHECK_TYPE retType;

                switch (type)
                {
                    case CHECK_TYPE.TYPE_IMAGE:
                        // Joins with the platform separator, so a path of D:\data gives
                        // D:\data\image on Windows.
                        pathWk = string.Format("{0}{1}{2}", this.path, System.IO.Path.DirectorySeparatorChar, IMAGE_PATH);
                        isExists = System.IO.Directory.Exists(pathWk);
                        if (isExists)
                        {
                            this.registPath = pathWk;
                            retType = RETURN_CHECK_TYPE.TYPE_IMAGE;
                            return retType;
                        }
                        break;
                    case CHECK_TYPE.TYPE_PRODUCTION:
                        // Joins with a literal backslash rather than DirectorySeparatorChar, so a
                        // path of D:\data gives D:\data\production.
                        pathWk = string.Format(@"{0}\{1}", this.path, PRODUCTION_PATH);
                        isExists = System.IO.Directory.Exists(pathWk);
                        if (isExists)
                        {
                            this.registPath = pathWk;
                            retType = RETURN_CHECK_TYPE.TYPE_PRODUCTION;
                            return retType;
                        }
                        break;
                    // The data-directory request has its own fallback: a missing path goes
                    // straight to the C drive root without trying nas.
                    case CHECK_TYPE.TYPE_DATADIRECTORY:
                        pathWk = this.path;
                        isExists = System.IO.Directory.Exists(pathWk);
                        if (isExists)
                        {
                            this.registPath = pathWk;
                            retType = RETURN_CHECK_TYPE.TYPE_DATADIRECTORY;
                            return retType;
                        }
                        this.registPath = C_DRIVE_PATH;
                        retType = RETURN_CHECK_TYPE.TYPE_C_DRIVE;
                        return retType;

                }
                // Reached only when the image or production subfolder is missing. The order is
                // path, then nas, then C:\. For example, with a path of D:\data that exists but
                // has no image folder, the result is TYPE_SELECT with registPath D:\data.
                pathWk = this.path;
                isExists = System.IO.Directory.Exists(pathWk);
                if (isExists)
                {
                    this.registPath = pathWk;
                    retType = RETURN_CHECK_TYPE.TYPE_SELECT;
                    return retType; ;
                }


                pathWk = this.nas;
                // Directory.Exists returns false for a null or empty string, so an empty nas
                // simply moves on to the C drive fallback.
                isExists = System.IO.Directory.Exists(pathWk);
                if (isExists)
                {
                    this.registPath = pathWk;
                    retType = RETURN_CHECK_TYPE.TYPE_SELECT;
                    return retType; ;
                }
                // Nothing matched, so the C drive root is registered without checking that it
                // exists.
                this.registPath = C_DRIVE_PATH;
                retType = RETURN_CHECK_TYPE.TYPE_C_DRIVE;
                return retType; ;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
	}
}
