/*
 * A small modal dialog that asks for a starting slip number. It reports Cancel unless the 決定
 * button is pressed with a non-empty entry, and only then sets OK and closes. The caller reads
 * getStartSlipCode after ShowDialog returns. Enter moves focus to the next control in tab order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static CommonClassLib.Globals;
using CommonProcessLib;
using PayMaster.Properties;

namespace SalesList
{
	public partial class InputSlipForm : Form
	{
		public InputSlipForm()
		{
			//キャンセルが押された場合
			this.DialogResult = DialogResult.Cancel;
			// DialogResult is set to Cancel before the controls are built, so closing the window
			// any other way reports Cancel.
			InitializeComponent();
		}

		/// <summary>
		/// 決定ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_Registration_Click(object sender, EventArgs e)
		{
			// Only emptiness is checked here; the box itself is a CustomTextBoxForNumberOnly.
			if (string.IsNullOrEmpty(tbx_StartSlipCode.Text))
			{
				MessageBox.Show("数字以外が入力されました", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return;
			}
			// The result is set before Close so the caller's ShowDialog returns OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// 直接指示伝票NO
		/// Getter
		/// </summary>
		/// <returns></returns>
		public string getStartSlipCode()
		{
			// Returns the raw text; converting it to a number is left to the caller.
			return this.tbx_StartSlipCode.Text;
		}

		/// <summary>
		/// KeyDownイベント(エンター入力時)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InputSlipForm_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Enter)
				{
					// KeyPreview lets the form see Enter before the focused control, and
					// ProcessTabKey(true) moves focus forward, for example from the text box to
					// the 決定 button.
					ProcessTabKey(true);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		private void InputSlipForm_Load(object sender, EventArgs e)
		{
			// In CM mode the icon and background colour are swapped.
			if (InitParam.Mode.AppMode.Equals(CommonConstantClass.APP_MODE_CM))
			{
				Icon = Resources.iconM;
				BackColor = CommonConstantClass.CM_FORM_COLOR;
			}
		}
	}
}
