namespace SalesList
{
	partial class InputSlipForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputSlipForm));
			this.label1 = new System.Windows.Forms.Label();
			this.btn_Registration = new System.Windows.Forms.Button();
			this.tbx_StartSlipCode = new CommonControlsLib.Controls.CustomTextBoxForNumberOnly();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(38, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 45);
			this.label1.TabIndex = 0;
			this.label1.Text = "開始伝票番号を入力してください";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btn_Registration
			// 
			this.btn_Registration.Location = new System.Drawing.Point(110, 93);
			this.btn_Registration.Name = "btn_Registration";
			this.btn_Registration.Size = new System.Drawing.Size(106, 39);
			this.btn_Registration.TabIndex = 2;
			this.btn_Registration.Text = "決定";
			this.btn_Registration.UseVisualStyleBackColor = true;
			this.btn_Registration.Click += new System.EventHandler(this.btn_Registration_Click);
			// 
			// tbx_StartSlipCode
			// 
			this.tbx_StartSlipCode.CheckOfNotInput = false;
			this.tbx_StartSlipCode.CommaValueSupport = false;
			this.tbx_StartSlipCode.DisabledBackColor = System.Drawing.SystemColors.Window;
			this.tbx_StartSlipCode.EnabledBackColor = System.Drawing.SystemColors.Window;
			this.tbx_StartSlipCode.FloatOffset = 0;
			this.tbx_StartSlipCode.FractionProcessingKind = CommonControlsLib.Controls.IFractionProcessingKind.FractionProcessingKind.Truncate;
			this.tbx_StartSlipCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.tbx_StartSlipCode.IntegerOffset = 0;
			this.tbx_StartSlipCode.Location = new System.Drawing.Point(40, 68);
			this.tbx_StartSlipCode.MaxLengthKind = CommonControlsLib.Controls.CustomTextBox.MaxLengthKinds.Byte;
			this.tbx_StartSlipCode.MinusValueSupport = false;
			this.tbx_StartSlipCode.Name = "tbx_StartSlipCode";
			this.tbx_StartSlipCode.Role = null;
			this.tbx_StartSlipCode.SelectAllOnFocus = true;
			this.tbx_StartSlipCode.Size = new System.Drawing.Size(258, 19);
			this.tbx_StartSlipCode.TabIndex = 1;
			this.tbx_StartSlipCode.TrimSupport = CommonControlsLib.Controls.CustomTextBox.TrimSupportKinds.Both;
			this.tbx_StartSlipCode.Value = null;
			// 
			// InputSlipForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightBlue;
			this.ClientSize = new System.Drawing.Size(330, 148);
			this.Controls.Add(this.tbx_StartSlipCode);
			this.Controls.Add(this.btn_Registration);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "InputSlipForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "弥生エクスポート 伝票番号入力";
			this.KeyPreview = true;
			this.Load += new System.EventHandler(this.InputSlipForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputSlipForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btn_Registration;
		private CommonControlsLib.Controls.CustomTextBoxForNumberOnly tbx_StartSlipCode;
	}
}
