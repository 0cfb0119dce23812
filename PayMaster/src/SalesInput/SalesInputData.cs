/*
 * Holds one sales line item as public fields, with a reset and a field-by-field copy. Most numeric
 * fields are nullable, so a value that was never entered stays null rather than zero, while Unit
 * and SlipNum fall back to 0. Instances are collected in InstructionsNumberData.salesListDatas,
 * and DeepCopy gives a separate row that can be edited without touching the original.
 */
using static CommonClassLib.Globals;
using CommonControlsLib.Controls;
using CommonProcessLib;
using SalesInput;

namespace SalesInput
{
    public class SalesInputData
    {
        public string MoreContent;
        public string ModelName;
        /// <summary>
        /// Quantity, UnitPrice, Amount, MoreNum and the ID fields are nullable; after Clear they
        /// are null, so readers must check HasValue before doing arithmetic with them.
        /// </summary>
        public int? Quantity;
        public int Unit;
        public double? UnitPrice;
        public int? Amount;
        public string Remarks;
        public int SlipNum;
        public int? MoreNum;
        //加工名
        public string ProcessName;
        //加工内容番号
        public int? ProcessDetailsNo;
        //加工内容名
        public string ProcessMoreName;
        //収益項目ID
        public int? EarningsID;
        //売上明細ID
        public int? SalesDetailsID;
        public string InstructionsNo;

        //単価(消費税)
        public double? UnitPriceTax;
        //単価(海外)
        public double? UnitPriceDol;

        /// <summary>
        /// Reset to false by Clear and carried over by DeepCopy; nothing else in this class reads
        /// or sets it.
        /// </summary>
        public bool isDelete;


        //収益項目名
        public int? RevenueItemId;

        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public SalesInputData()
        {
            // Clear runs in the constructor, so string fields start as empty strings rather than
            // null.
            Clear();
        }

        /// <summary>
        /// インスタンスのプロパティを初期化
        /// </summary>
        public void Clear()
        {
            MoreContent = string.Empty;
            ModelName = string.Empty;
            Quantity = null;
            Unit = 0;
            UnitPrice = null;
            Amount = null;
            Remarks = string.Empty;
            SlipNum = 0;
            MoreNum = null;
            ProcessName = string.Empty;
            ProcessDetailsNo = null;
            ProcessMoreName = string.Empty;
            EarningsID = null;
            InstructionsNo = string.Empty;
            SalesDetailsID = null;
            UnitPriceTax = null;
            UnitPriceDol = null;
            isDelete = false;
            RevenueItemId = null;
        }
        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public SalesInputData DeepCopy()
        {
            // Every field is either a string or a value type, so this copy shares no mutable state
            // with the original; a newly added field must also be added here and in Clear.
            SalesInputData temp = new SalesInputData();
            temp.MoreContent = this.MoreContent;
            temp.ModelName = this.ModelName;
            temp.Quantity = this.Quantity;
            temp.Unit = this.Unit;
            temp.UnitPrice = this.UnitPrice;
            temp.Amount = this.Amount;
            temp.Remarks = this.Remarks;
            temp.SlipNum = this.SlipNum;
            temp.MoreNum = this.MoreNum;
            temp.ProcessName = this.ProcessName;
            temp.ProcessDetailsNo = this.ProcessDetailsNo;
            temp.ProcessMoreName = this.ProcessMoreName;
            temp.EarningsID = this.EarningsID;
            temp.InstructionsNo = this.InstructionsNo;
            temp.SalesDetailsID = this.SalesDetailsID;
            temp.UnitPriceTax = this.UnitPriceTax;
            temp.UnitPriceDol = this.UnitPriceDol;
            temp.isDelete = this.isDelete;
            temp.RevenueItemId = this.RevenueItemId;
            return temp;
        }
    }
}
