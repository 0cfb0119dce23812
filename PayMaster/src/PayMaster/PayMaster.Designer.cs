namespace PayMaster
{
	partial class PayMaster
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayMaster));
			this.btn_SalesInput = new System.Windows.Forms.Button();
			this.btn_SalesList = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btn_SalesInput
			// 
			this.btn_SalesInput.Location = new System.Drawing.Point(81, 17);
			this.btn_SalesInput.Name = "btn_SalesInput";
			this.btn_SalesInput.Size = new System.Drawing.Size(222, 38);
			this.btn_SalesInput.TabIndex = 0;
			this.btn_SalesInput.Text = "売上入力画面";
			this.btn_SalesInput.UseVisualStyleBackColor = true;
			this.btn_SalesInput.Click += new System.EventHandler(this.btn_SalesInput_Click);
			// 
			// btn_SalesList
			// 
			this.btn_SalesList.Location = new System.Drawing.Point(81, 61);
			this.btn_SalesList.Name = "btn_SalesList";
			this.btn_SalesList.Size = new System.Drawing.Size(222, 38);
			this.btn_SalesList.TabIndex = 1;
			this.btn_SalesList.Text = "売上一覧画面";
			this.btn_SalesList.UseVisualStyleBackColor = true;
			this.btn_SalesList.Click += new System.EventHandler(this.btn_SalesList_Click);
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(275, 126);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(102, 37);
			this.btnBack.TabIndex = 5;
			this.btnBack.Text = "戻る";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// PayMaster
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightBlue;
			this.ClientSize = new System.Drawing.Size(389, 178);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btn_SalesList);
			this.Controls.Add(this.btn_SalesInput);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PayMaster";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "会計管理";
			this.Load += new System.EventHandler(this.PayMaster_Load);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button btn_SalesInput;
		private System.Windows.Forms.Button btn_SalesList;
		private System.Windows.Forms.Button btnBack;
	}
}
