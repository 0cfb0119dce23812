/*
 * Declares the parameter holders for work-instruction output. OutputData names header values such
 * as customer, maker, order and delivery days, contact details, five schema slots, four
 * procurement slots, a data folder, a memo, and estimate and staff values. prc_DrctvGridData names
 * five rows of part details, and prc_DrctvGridImageData names one image per row. Every member is a
 * private const set to an empty string or null, so none can be read or set from outside these
 * classes, and no instance carries values of its own.
 */
using System.Windows.Forms;

namespace ProcessDirective
{
    /// <summary>
    /// 出力データ用パラメータクラス
    /// </summary>
    public class OutputData
    {
        /// <summary>
        /// As private consts these are compile-time values shared by all uses, not storage filled
        /// per output.
        /// </summary>
        private const string costomer = "";
        private const string maker = "";
        private const string jobName = "";
        private const string orderDay = "";
        private const string deliveryDay = "";
        private const string personInCharge = "";
        private const string coverAddress = "";
        private const string eMail = "";
        /// <summary>
        /// Five schema slots numbered 1 to 5.
        /// </summary>
        private const string prcSchema1 = "";
        private const string prcSchema2 = "";
        private const string prcSchema3 = "";
        private const string prcSchema4 = "";
        private const string prcSchema5 = "";
        private const string deliveryExpedient = "";
        /// <summary>
        /// Four procurement slots numbered 1 to 4.
        /// </summary>
        private const string procurementData1 = "";
        private const string procurementData2 = "";
        private const string procurementData3 = "";
        private const string procurementData4 = "";
        private const string dataFolder = "";
        /// <summary>
        /// C# allows a const of a class type only with the value null, so these two fields always
        /// hold null.
        /// </summary>
        private const prc_DrctvGridData GridData = null;
        private const prc_DrctvGridImageData GridImage = null;
        private const string memo = "";

        /// <summary>
        /// Estimate-related values listed after the memo.
        /// </summary>
        private const string estimates = "";
        private const string subconCost = "";
        private const string salesStaff = "";
        private const string directionsNo = "";
        private const string estimateNo = "";
    }

    /// <summary>
    /// 作業指示書グリッドデータクラス
    /// </summary>
    class prc_DrctvGridData
    {
        /// <summary>
        /// Holds the first of five groups of eight fields; the group number ends each name, from
        /// partsName1 to arrangement5, and each group matches one grid row.
        /// </summary>
        private const string partsName1 = "";           // 品名１
        private const string dataName1 = "";            // データ名１
        private const string partsSum1 = "";            // 数１
        private const string materialHardness1 = "";    // 材質硬度
        private const string color1 = "";               // 色
        private const string facePrc1 = "";             // 表面処理
        private const string paintSpec1 = "";           // 塗装仕様
        private const string arrangement1 = "";         // 手配先

        private const string partsName2 = "";           // 品名２
        private const string dataName2 = "";            // データ名２
        private const string partsSum2 = "";            // 数２
        private const string materialHardness2 = "";    // 材質硬度
        private const string color2 = "";               // 色
        private const string facePrc2 = "";             // 表面処理
        private const string paintSpec2 = "";           // 塗装仕様
        private const string arrangement2 = "";         // 手配先

        private const string partsName3 = "";           // 品名３
        private const string dataName3 = "";            // データ名３
        private const string partsSum3 = "";            // 数３
        private const string materialHardness3 = "";    // 材質硬度
        private const string color3 = "";               // 色
        private const string facePrc3 = "";             // 表面処理
        private const string paintSpec3 = "";           // 塗装仕様
        private const string arrangement3 = "";         // 手配先

        private const string partsName4 = "";           // 品名４
        private const string dataName4 = "";            // データ名４
        private const string partsSum4 = "";            // 数４
        private const string materialHardness4 = "";    // 材質硬度
        private const string color4 = "";               // 色
        private const string facePrc4 = "";             // 表面処理
        private const string paintSpec4 = "";           // 塗装仕様
        private const string arrangement4 = "";         // 手配先

        private const string partsName5 = "";           // 品名５
        private const string dataName5 = "";            // データ名５
        private const string partsSum5 = "";            // 数５
        private const string materialHardness5 = "";    // 材質硬度
        private const string color5 = "";               // 色
        private const string facePrc5 = "";             // 表面処理
        private const string paintSpec5 = "";           // 塗装仕様
        private const string arrangement5 = "";         // 手配先
    }

    /// <summary>
    /// 作業指示書グリッドイメージクラス
    /// </summary>
    class prc_DrctvGridImageData
    {
        /// <summary>
        /// Holds one image entry per grid row, numbered to match partsName1 to partsName5.
        /// </summary>
        private const string partsImage1 = "";      // 品名１
        private const string partsImage2 = "";      // 品名２
        private const string partsImage3 = "";      // 品名３
        private const string partsImage4 = "";      // 品名４
        private const string partsImage5 = "";      // 品名５
    }


}
