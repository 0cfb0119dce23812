/*
 * Part of the registration form. It opens the quote list and loads the chosen quote, and it holds
 * the constants and enums the form uses, including the column order of the parts grid.
 */
namespace ProcessDirective
{
    using System;
    using System.Windows.Forms;
    using CommonControlsLib;

    partial class RegisterForm
    {
        private void btn_QuoteListScreen_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessDirective.SubWindow.QuoteDataReferenceForm quoteDataReferenceForm = new ProcessDirective.SubWindow.QuoteDataReferenceForm();
                quoteDataReferenceForm.ShowDialog();
                string quoteNum = quoteDataReferenceForm.QuoteNum;
                // An empty number means the list was closed without choosing a quote, so nothing
                // is loaded.
                if (string.IsNullOrEmpty(quoteNum))
                {
                    return;
                }
                getQuoteDataForQuoteNum(quoteNum);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static string DEFAULT_PATH = @"\\fileserver.example\Data";

        private static string PRODUCTION_PATH = "production";

        private enum ClearMode
        {
            ClearButton, SearchButton, ALL
        }

        /// <summary>
        /// These values follow the column order of the parts grid, from 0 for the detail ID to 9
        /// for the supplier.
        /// </summary>
        private enum RowIndex
        {
            業務詳細ID,
            NO,
            部品名称,
            データ名,
            個数,
            材質硬度,
            色,
            表面処理,
            塗装仕様,
            手配先
        };
    }
}
