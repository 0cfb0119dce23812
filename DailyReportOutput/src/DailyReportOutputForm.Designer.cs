namespace DailyReportOutput {
	partial class DailyReportOutputForm {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DailyReportOutputForm));
            this.grpAll = new CommonControlsLib.Controls.CustomGroupBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblTargetUser = new CommonControlsLib.Controls.CustomLabel();
            this.lblTargetDate = new CommonControlsLib.Controls.CustomLabel();
            this.btnOutput = new System.Windows.Forms.Button();
            this.dtpTargetDate = new CommonControlsLib.Controls.CustomDateTimePicker();
            this.drpTargetUser = new CommonControlsLib.Controls.CustomComboBox();
            this.LblTitile = new System.Windows.Forms.Label();
            this.grpAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAll
            // 
            this.grpAll.BackColor = System.Drawing.Color.LightBlue;
            this.grpAll.Controls.Add(this.btnBack);
            this.grpAll.Controls.Add(this.lblTargetUser);
            this.grpAll.Controls.Add(this.lblTargetDate);
            this.grpAll.Controls.Add(this.btnOutput);
            this.grpAll.Controls.Add(this.dtpTargetDate);
            this.grpAll.Controls.Add(this.drpTargetUser);
            this.grpAll.Location = new System.Drawing.Point(6, 56);
            this.grpAll.Name = "grpAll";
            this.grpAll.Size = new System.Drawing.Size(385, 151);
            this.grpAll.TabIndex = 5;
            this.grpAll.TabStop = false;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(259, 97);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(98, 41);
            this.btnBack.TabIndex = 10;
            this.btnBack.Text = "戻る";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblTargetUser
            // 
            this.lblTargetUser.ClearTextWithCleared = false;
            this.lblTargetUser.Emphasis = false;
            this.lblTargetUser.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblTargetUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTargetUser.Location = new System.Drawing.Point(10, 24);
            this.lblTargetUser.Name = "lblTargetUser";
            this.lblTargetUser.NormalForeColor = System.Drawing.Color.Black;
            this.lblTargetUser.Size = new System.Drawing.Size(66, 23);
            this.lblTargetUser.TabIndex = 9;
            this.lblTargetUser.Text = "社員名";
            this.lblTargetUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTargetDate
            // 
            this.lblTargetDate.ClearTextWithCleared = false;
            this.lblTargetDate.Emphasis = false;
            this.lblTargetDate.EmphasisForeColor = System.Drawing.Color.Black;
            this.lblTargetDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTargetDate.Location = new System.Drawing.Point(10, 56);
            this.lblTargetDate.Name = "lblTargetDate";
            this.lblTargetDate.NormalForeColor = System.Drawing.Color.Black;
            this.lblTargetDate.Size = new System.Drawing.Size(66, 23);
            this.lblTargetDate.TabIndex = 8;
            this.lblTargetDate.Text = "年月日";
            this.lblTargetDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOutput
            // 
            this.btnOutput.Location = new System.Drawing.Point(137, 96);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(98, 41);
            this.btnOutput.TabIndex = 7;
            this.btnOutput.Text = "出力";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // dtpTargetDate
            // 
            this.dtpTargetDate.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpTargetDate.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpTargetDate.CalendarTitleBackColor = System.Drawing.Color.Blue;
            this.dtpTargetDate.CalendarTitleForeColor = System.Drawing.Color.White;
            this.dtpTargetDate.CalendarTrailingForeColor = System.Drawing.Color.Gray;
            this.dtpTargetDate.CheckOfNotInput = true;
            this.dtpTargetDate.CustomFormat = "";
            this.dtpTargetDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTargetDate.Location = new System.Drawing.Point(82, 58);
            this.dtpTargetDate.Name = "dtpTargetDate";
            this.dtpTargetDate.NullValueSupport = false;
            this.dtpTargetDate.OriginalFormatForDate = CommonControlsLib.Controls.CustomDateTimePicker.OriginalFormatForDateValues.ｙｙｙｙＭＭｄｄ;
            this.dtpTargetDate.Role = "年月日";
            this.dtpTargetDate.Size = new System.Drawing.Size(212, 19);
            this.dtpTargetDate.TabIndex = 6;
            this.dtpTargetDate.Value = new System.DateTime(2010, 8, 4, 15, 41, 40, 484);
            // 
            // drpTargetUser
            // 
            this.drpTargetUser.BackColor = System.Drawing.Color.White;
            this.drpTargetUser.CheckOfNotSelect = true;
            this.drpTargetUser.DisplayMember = "Name";
            this.drpTargetUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTargetUser.ForeColor = System.Drawing.Color.Black;
            this.drpTargetUser.FormattingEnabled = true;
            this.drpTargetUser.IdField = "社員ID";
            this.drpTargetUser.Location = new System.Drawing.Point(82, 24);
            this.drpTargetUser.Name = "drpTargetUser";
            this.drpTargetUser.NameField = "氏名";
            this.drpTargetUser.Role = "社員名";
            this.drpTargetUser.SelectedItem = null;
            this.drpTargetUser.Size = new System.Drawing.Size(212, 20);
            this.drpTargetUser.TabIndex = 5;
            this.drpTargetUser.ValueMember = "Id";
            // 
            // LblTitile
            // 
            this.LblTitile.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.LblTitile.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblTitile.ForeColor = System.Drawing.Color.White;
            this.LblTitile.Image = global::DailyReportOutput.Properties.Resources.labelImage;
            this.LblTitile.Location = new System.Drawing.Point(-2, 9);
            this.LblTitile.Name = "LblTitile";
            this.LblTitile.Size = new System.Drawing.Size(395, 34);
            this.LblTitile.TabIndex = 7;
            this.LblTitile.Text = "　　日報出力画面";
            this.LblTitile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DailyReportOutputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(396, 214);
            this.Controls.Add(this.LblTitile);
            this.Controls.Add(this.grpAll);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "DailyReportOutputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "日報出力画面";
            this.Load += new System.EventHandler(this.DailyReportOutputForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DailyReportOutputForm_KeyDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DailyReportOutputForm_FormClosing);
            this.grpAll.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion


		private CommonControlsLib.Controls.CustomGroupBox grpAll;
        private CommonControlsLib.Controls.CustomLabel lblTargetUser;
        private CommonControlsLib.Controls.CustomLabel lblTargetDate;
        private System.Windows.Forms.Button btnOutput;
        private CommonControlsLib.Controls.CustomDateTimePicker dtpTargetDate;
        private CommonControlsLib.Controls.CustomComboBox drpTargetUser;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Label LblTitile;


	}
}
