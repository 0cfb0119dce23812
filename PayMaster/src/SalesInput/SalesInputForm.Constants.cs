/*
 * Holds the constant values that the other parts of SalesInputForm read. These are the colors that
 * mark changed values, the detail key used for hand-typed lines, yen and dollar number formats,
 * and the cell positions and row limits for the two delivery-slip spreadsheet templates. They are
 * static initializers, so they run once, before the first form instance is used. NETWORK_FILE_PATH
 * therefore reads Globals.InitParam at that moment, and InitParam must already be loaded.
 */
using System.Drawing;
using System.Windows.Forms;
using CommonClassLib.Db;
using CommonClassLib;
using CommonControlsLib.Controls;
using CommonProcessLib.ExcelOutput;
using CommonProcessLib.Types;
using Common;


namespace SalesInput
{
	public partial class SalesInputForm : Form
	{
		private enum SalesInputFormType
		{
			SalesInputFormType_Insert,
			SalesInputFormType_UpData
		}

		private enum _UnitPriceType
		{
			UnitPriceTypeA,
			UnitPriceTypeB,
			UnitPriceTypeC,
			UnitPriceTypeD,
			UnitPriceTypeE
		}

		private static Color changeColor = Color.Red;
		private static Color beforeColor = Color.Black;
		private static Color beforeCellColor = Color.White;

		/// <summary>
		/// Key into _DetailDatas for a line whose detail text is not a number. When a slip is
		/// loaded, a hand-typed detail takes the process data of the row with key 14.
		/// </summary>
		private static int OtherCode = 14;

		private static string clmUnitPriceDefaultCellStyleFormat_EnDouble = "C2";

		/// <summary>
		/// The backslash is a literal prefix and #,0 adds thousands separators with no decimals, so
		/// 1234567 becomes "\ 1,234,567". DolStringFormat gives "$ 1,234,567" for the same value.
		/// </summary>
		private static string EnStringFormat = @"\ {0:#,0}";
		private static string DolStringFormat = @"$ {0:#,0}";

		private static string NETWORK_FILE_PATH = Globals.InitParam.NAS.GeneralAffairsPath;

		private static int InvoicePrintingModelNamePosX = 4;
		private static int InvoicePrintingQuantityPosX = 33;
		private static int InvoicePrintingUnitX = 37;
		private static int InvoicePrintingUnitPriceX = 40;
		private static int InvoicePrintingAmountX = 50;
		private static int InvoicePrintingRemarksX = 60;
		private static int InvoicePrintingStartCol = 16;
		private static int InvoicePrintingStartCol2nd = 2;

		private static int RowMax1st = 18;
		private static int RowMax2nd = 24;

		private static int TotalRow1st = 34;
		private static int TotalRow2nd = 26;

		/// <summary>
		/// The discount row sits directly above the total row on each page, so it is row 33 on the
		/// first page and row 25 on later pages.
		/// </summary>
		private static int DiscountRow1st = TotalRow1st - 1;
		private static int DiscountRow2st = TotalRow2nd - 1;

		private static int TotalTaxCol = 33;
		private static int AmountCol = 46;
		private static int TotalAmount = 59;

		private static int AddressCol = 4;
		private static int DateCol = 36;
		private static int CustomerCodeCol = 44;
		private static int SalesCol = 53;
		private static int SlipNuCol = 61;

		private static string DELIVERY_EN_FileTemplateName = "納品書テンプレート.xls";
		private static string DELIVERY_DOL_FileTemplateName = "納品書テンプレート _English.xls";
	}
}
