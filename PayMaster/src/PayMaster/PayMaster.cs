using System;
using System.Windows.Forms;
using static CommonClassLib.Globals;
using CommonProcessLib;
using SalesInput;
using SalesList;
using PayMaster.Properties;

namespace PayMaster
{
	public partial class PayMaster : Form
	{
		public PayMaster()
		{
			InitializeComponent();
		}
		#region 画面作り
		/// <summary>
		/// Both menu buttons open their forms with ShowDialog, so this menu stays blocked until
		/// that form is closed; the form is disposed when it closes.
		/// </summary>
		private void btn_SalesInput_Click(object sender, EventArgs e)
		{
			using (SalesInputForm Form = new SalesInputForm())
				Form.ShowDialog();
		}

		private void btn_SalesList_Click(object sender, EventArgs e)
		{
			using (SalesListForm Form = new SalesListForm())
				Form.ShowDialog();
		}

		/// <summary>
		/// The revision is appended to the title. In CM mode the icon and background are replaced.
		/// Any failure only shows a message box and the menu still opens.
		/// </summary>
		private void PayMaster_Load(object sender, EventArgs e)
		{
			try
			{
				this.Text = string.Format("{0} [Rev {1}]", this.Text, CommonClassLib.Globals.InitParam.VERSION);
				if (InitParam.Mode.AppMode.Equals(CommonConstantClass.APP_MODE_CM))
				{
					Icon = Resources.iconM;
					BackColor = CommonConstantClass.CM_FORM_COLOR;
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		
	}
}
