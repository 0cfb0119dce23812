/*
 * Holds one invoice-list entry as public fields, reset by Clear to blank strings, zero amounts and
 * no exchange rate.
 */
using System;

namespace SalesList
{
    public class InvoicesListManagement
    {
        public DateTime BillingDate;
        public string Billing;
        public string Customer;
        public long Amount;
        public string Sales;
        public string RecoveryType;
        public DateTime PaymentDate;
        public int CurrencyFlag;
        public double? ExchangeRate;
        public string BillingCode;

        public InvoicesListManagement()
        {
            Clear();
        }

        public void Clear()
        {
            // Both dates are non-nullable and reset to the current local time, so a cleared entry
            // carries today's timestamp rather than an empty date.
            BillingDate = DateTime.Now;
            Billing = string.Empty;
            Customer = string.Empty;
            Amount = 0;
            Sales = string.Empty;
            RecoveryType = string.Empty;
            PaymentDate = DateTime.Now;
            CurrencyFlag = 0;
            ExchangeRate = null;
            BillingCode = string.Empty;
        }
    }
}
