/*
 * Holds a billing number, a payment day and a deposit amount; Clear sets the day to the current
 * time.
 */
using System;

namespace SalesList
{
	public class PaymentInformationData
	{
		public int BillingNo;
		public DateTime PaymentDay;
		public int DepositAmount;

		public PaymentInformationData()
		{
			this.Clear();
		}

		public void Clear()
		{
			this.BillingNo = 0;
			this.PaymentDay = DateTime.Now;
			this.DepositAmount = 0;
		}
	}
}
