/*
 * Holds the header values of a sales entry as public fields. The constructor calls Clear, so
 * strings start as string.Empty rather than null, the three dates, BillingNo and ExchangeRate
 * start as null, and the other numbers start at 0. DeepCopy returns a separate instance with the
 * same values.
 */
using System;

namespace SalesInput
{
	public class SalesInputDataForTerms
	{
		public string InstructionsNum;
		public string SlipNum;
		public string EstimatedNum;
		public string Customer;
		public string SalesRepresentative;
		public DateTime? DocumentDate;
		public DateTime? BillingDate;
		public DateTime? DatePayment;
		public string TaxCategory;
		public int Billing;
		public int Deposit;
		public int? BillingNo;
		public string Memo;
		public int TaxationMethod;
		public int Discount;
		public int CurrencyFlag;
		public double? ExchangeRate;

		public SalesInputDataForTerms()
		{
			this.Clear();
		}

		public void Clear()
		{
			this.InstructionsNum = string.Empty;
			this.SlipNum = string.Empty;
			this.EstimatedNum = string.Empty;
			this.Customer = string.Empty;
			this.SalesRepresentative = string.Empty;
			this.DocumentDate = null;
			this.BillingDate = null;
			this.DatePayment = null;
			this.TaxCategory = string.Empty;
			this.Billing = 0;
			this.Deposit = 0;
			this.BillingNo = null;
			this.Memo = string.Empty;
			this.TaxationMethod = 0;
			this.Discount = 0;
			this.CurrencyFlag = 0;
			this.ExchangeRate = null;
		}

		/// <summary>
		/// Every field is a string, an int, a double or a nullable value type, so assigning each
		/// one gives a copy that shares nothing mutable with the source. A field added to the class
		/// must be added here and in Clear too, or copies and resets will miss it.
		/// </summary>
		public SalesInputDataForTerms DeepCopy()
		{
			SalesInputDataForTerms tmpData = new SalesInputDataForTerms();

			tmpData.InstructionsNum = this.InstructionsNum;
			tmpData.SlipNum = this.SlipNum;
			tmpData.EstimatedNum = this.EstimatedNum;
			tmpData.Customer = this.Customer;
			tmpData.SalesRepresentative = this.SalesRepresentative;
			tmpData.DocumentDate = this.DocumentDate;
			tmpData.BillingDate = this.BillingDate;
			tmpData.DatePayment = this.DatePayment;
			tmpData.TaxCategory = this.TaxCategory;
			tmpData.Billing = this.Billing;
			tmpData.Deposit = this.Deposit;
			tmpData.BillingNo = this.BillingNo;
			tmpData.Memo = this.Memo;
			tmpData.TaxationMethod = this.TaxationMethod;
			tmpData.Discount = this.Discount;
			tmpData.CurrencyFlag = this.CurrencyFlag;
			tmpData.ExchangeRate = this.ExchangeRate;

			return tmpData;
		}
	}
}
