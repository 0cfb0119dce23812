namespace ProcessDirective
{
    partial class SummaryForm
    {
        /// <summary>
        ///     必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        ///     デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryForm));
            this.btnRegist = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.dgvSummaryOnly = new CommonControlsLib.Controls.CustomDataGridView();
            this.dgvWrkDetailNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMalker = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvJobName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvDeliveryDay = new CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn();
            this.dgvHowToDelivery = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvInOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvDeliveryEndDay = new CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn();
            this.dgvSummary = new CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn();
            this.dgvSample = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvDe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMde = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvVi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvRp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvVm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvVc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvOt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvOther = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPersonInCharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvOtherInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LblTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummaryOnly)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(761, 638);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(107, 51);
            this.btnRegist.TabIndex = 1;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(886, 638);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(107, 51);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "終了";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // dgvSummaryOnly
            // 
            this.dgvSummaryOnly.AllowUserToAddRows = false;
            this.dgvSummaryOnly.AllowUserToDeleteRows = false;
            this.dgvSummaryOnly.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSummaryOnly.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSummaryOnly.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvWrkDetailNo,
            this.dgvMalker,
            this.dgvJobName,
            this.dgvDeliveryDay,
            this.dgvHowToDelivery,
            this.dgvInOut,
            this.dgvDeliveryEndDay,
            this.dgvSummary,
            this.dgvSample,
            this.dgvDe,
            this.dgvMde,
            this.dgvVi,
            this.dgvMd,
            this.dgvRp,
            this.dgvVm,
            this.dgvVc,
            this.dgvPa,
            this.dgvOt,
            this.dgvOther,
            this.dgvPersonInCharge,
            this.dgvOtherInfo});
            this.dgvSummaryOnly.Location = new System.Drawing.Point(12, 56);
            this.dgvSummaryOnly.Name = "dgvSummaryOnly";
            this.dgvSummaryOnly.RowTemplate.Height = 21;
            this.dgvSummaryOnly.Size = new System.Drawing.Size(992, 565);
            this.dgvSummaryOnly.TabIndex = 9;
            this.dgvSummaryOnly.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSummaryOnly_CellValidated);
            this.dgvSummaryOnly.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSummaryOnly_CellValidating);
            // 
            // dgvWrkDetailNo
            // 
            this.dgvWrkDetailNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvWrkDetailNo.HeaderText = "指示書No";
            this.dgvWrkDetailNo.Name = "dgvWrkDetailNo";
            this.dgvWrkDetailNo.ReadOnly = true;
            this.dgvWrkDetailNo.Width = 78;
            // 
            // dgvMalker
            // 
            this.dgvMalker.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvMalker.HeaderText = "得意先";
            this.dgvMalker.Name = "dgvMalker";
            this.dgvMalker.ReadOnly = true;
            // 
            // dgvJobName
            // 
            this.dgvJobName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvJobName.HeaderText = "JOBname";
            this.dgvJobName.Name = "dgvJobName";
            this.dgvJobName.ReadOnly = true;
            // 
            // dgvDeliveryDay
            // 
            this.dgvDeliveryDay.HeaderText = "納入日";
            this.dgvDeliveryDay.Mask = "0000/00/00";
            this.dgvDeliveryDay.Name = "dgvDeliveryDay";
            this.dgvDeliveryDay.ReadOnly = true;
            this.dgvDeliveryDay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeliveryDay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgvHowToDelivery
            // 
            this.dgvHowToDelivery.HeaderText = "納入方法";
            this.dgvHowToDelivery.Name = "dgvHowToDelivery";
            this.dgvHowToDelivery.ReadOnly = true;
            // 
            // dgvInOut
            // 
            this.dgvInOut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvInOut.HeaderText = "内/外";
            this.dgvInOut.Name = "dgvInOut";
            this.dgvInOut.ReadOnly = true;
            this.dgvInOut.Width = 30;
            // 
            // dgvDeliveryEndDay
            // 
            this.dgvDeliveryEndDay.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvDeliveryEndDay.HeaderText = "納入終了日";
            this.dgvDeliveryEndDay.Mask = "0000/00/00";
            this.dgvDeliveryEndDay.Name = "dgvDeliveryEndDay";
            this.dgvDeliveryEndDay.ReadOnly = true;
            this.dgvDeliveryEndDay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDeliveryEndDay.Width = 71;
            // 
            // dgvSummary
            // 
            this.dgvSummary.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvSummary.HeaderText = "集計日";
            this.dgvSummary.Mask = "0000/00/00";
            this.dgvSummary.Name = "dgvSummary";
            this.dgvSummary.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSummary.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvSummary.Width = 51;
            // 
            // dgvSample
            // 
            this.dgvSample.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvSample.HeaderText = "サンプル";
            this.dgvSample.Name = "dgvSample";
            this.dgvSample.ReadOnly = true;
            this.dgvSample.Width = 20;
            // 
            // dgvDe
            // 
            this.dgvDe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvDe.HeaderText = "De";
            this.dgvDe.Name = "dgvDe";
            this.dgvDe.ReadOnly = true;
            this.dgvDe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvDe.Width = 20;
            // 
            // dgvMde
            // 
            this.dgvMde.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvMde.HeaderText = "mDe";
            this.dgvMde.Name = "dgvMde";
            this.dgvMde.ReadOnly = true;
            this.dgvMde.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvMde.Width = 20;
            // 
            // dgvVi
            // 
            this.dgvVi.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvVi.HeaderText = "Vi";
            this.dgvVi.Name = "dgvVi";
            this.dgvVi.ReadOnly = true;
            this.dgvVi.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvVi.Width = 20;
            // 
            // dgvMd
            // 
            this.dgvMd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvMd.HeaderText = "Md";
            this.dgvMd.Name = "dgvMd";
            this.dgvMd.ReadOnly = true;
            this.dgvMd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvMd.Width = 20;
            // 
            // dgvRp
            // 
            this.dgvRp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvRp.HeaderText = "Rp";
            this.dgvRp.Name = "dgvRp";
            this.dgvRp.ReadOnly = true;
            this.dgvRp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvRp.Width = 20;
            // 
            // dgvVm
            // 
            this.dgvVm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvVm.HeaderText = "Vm";
            this.dgvVm.Name = "dgvVm";
            this.dgvVm.ReadOnly = true;
            this.dgvVm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvVm.Width = 20;
            // 
            // dgvVc
            // 
            this.dgvVc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvVc.HeaderText = "Vc";
            this.dgvVc.Name = "dgvVc";
            this.dgvVc.ReadOnly = true;
            this.dgvVc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvVc.Width = 28;
            // 
            // dgvPa
            // 
            this.dgvPa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvPa.HeaderText = "Pa";
            this.dgvPa.Name = "dgvPa";
            this.dgvPa.ReadOnly = true;
            this.dgvPa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvPa.Width = 28;
            // 
            // dgvOt
            // 
            this.dgvOt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvOt.HeaderText = "Ot";
            this.dgvOt.Name = "dgvOt";
            this.dgvOt.ReadOnly = true;
            this.dgvOt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvOt.Width = 28;
            // 
            // dgvOther
            // 
            this.dgvOther.HeaderText = "その他";
            this.dgvOther.Name = "dgvOther";
            this.dgvOther.ReadOnly = true;
            // 
            // dgvPersonInCharge
            // 
            this.dgvPersonInCharge.HeaderText = "担当";
            this.dgvPersonInCharge.Name = "dgvPersonInCharge";
            this.dgvPersonInCharge.ReadOnly = true;
            // 
            // dgvOtherInfo
            // 
            this.dgvOtherInfo.HeaderText = "備考";
            this.dgvOtherInfo.Name = "dgvOtherInfo";
            this.dgvOtherInfo.ReadOnly = true;
            // 
            // LblTitle
            // 
            this.LblTitle.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblTitle.ForeColor = System.Drawing.Color.White;
            this.LblTitle.Image = global::ProcessDirective.Properties.Resources.labelImage;
            this.LblTitle.Location = new System.Drawing.Point(-3, 9);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(1021, 34);
            this.LblTitle.TabIndex = 10;
            this.LblTitle.Text = "　　集計画面";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SummaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(1018, 702);
            this.Controls.Add(this.LblTitle);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.dgvSummaryOnly);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SummaryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "集計画面";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SummaryForm_FormClosing);
            this.Load += new System.EventHandler(this.SummaryForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummaryOnly)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Button btnExit;
        private CommonControlsLib.Controls.CustomDataGridView dgvSummaryOnly;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWrkDetailNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMalker;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvJobName;
        private CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn dgvDeliveryDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvHowToDelivery;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvInOut;
        private CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn dgvDeliveryEndDay;
        private CommonProcessLib.CustomControl.DataGridViewMaskedTextBox.DataGridViewMaskedTextBoxColumn dgvSummary;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvSample;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvDe;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMde;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvVi;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMd;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvRp;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvVm;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvVc;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPa;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvOt;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvOther;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPersonInCharge;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvOtherInfo;
        private System.Windows.Forms.Label LblTitle;
    }
}
