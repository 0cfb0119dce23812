namespace ProcessDirective
{
    partial class SummaryRegisterForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryRegisterForm));
            this.btnRegist = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.dgvSummaryRegist = new CommonControlsLib.Controls.CustomDataGridView();
            this.shijishoNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.threeDDesign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.threeDMecDesign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.threeDScanning = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.threeDModeling = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lightFormative = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.silicon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.castMolding = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.otherNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.otherName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.acceptanceInspection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.domesticManufact = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sample = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sfCastMolding = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tallyDirectionsNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sfOrOutsourcing = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.customGroupBox1 = new CommonControlsLib.Controls.CustomGroupBox();
            this.txtDirectionsNo = new CommonControlsLib.Controls.CustomTextBox();
            this.inputDayRadioBtn = new System.Windows.Forms.RadioButton();
            this.directionNoRadioBtn = new System.Windows.Forms.RadioButton();
            this.dtpInputDay = new CommonControlsLib.Controls.CustomDateTimePicker();
            this.searchBtn = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LblTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummaryRegist)).BeginInit();
            this.customGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(761, 657);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(107, 51);
            this.btnRegist.TabIndex = 3;
            this.btnRegist.Text = "登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(893, 657);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(107, 51);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "終了";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // dgvSummaryRegist
            // 
            this.dgvSummaryRegist.AllowUserToAddRows = false;
            this.dgvSummaryRegist.AllowUserToDeleteRows = false;
            this.dgvSummaryRegist.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSummaryRegist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSummaryRegist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.shijishoNo,
            this.threeDDesign,
            this.threeDMecDesign,
            this.threeDScanning,
            this.threeDModeling,
            this.lightFormative,
            this.silicon,
            this.castMolding,
            this.paint,
            this.otherNum,
            this.otherName,
            this.acceptanceInspection,
            this.domesticManufact,
            this.sample,
            this.sfCastMolding,
            this.tallyDirectionsNO,
            this.sfOrOutsourcing});
            this.dgvSummaryRegist.Location = new System.Drawing.Point(8, 165);
            this.dgvSummaryRegist.Name = "dgvSummaryRegist";
            this.dgvSummaryRegist.RowTemplate.Height = 21;
            this.dgvSummaryRegist.Size = new System.Drawing.Size(992, 470);
            this.dgvSummaryRegist.TabIndex = 2;
            this.dgvSummaryRegist.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvSummaryRegist_EditingControlShowing);
            this.dgvSummaryRegist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvSummaryRegist_KeyPress);
            // 
            // shijishoNo
            // 
            this.shijishoNo.FillWeight = 94.61394F;
            this.shijishoNo.HeaderText = "指示書No";
            this.shijishoNo.Name = "shijishoNo";
            this.shijishoNo.ReadOnly = true;
            // 
            // threeDDesign
            // 
            this.threeDDesign.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.threeDDesign.HeaderText = "De";
            this.threeDDesign.Name = "threeDDesign";
            this.threeDDesign.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.threeDDesign.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.threeDDesign.Width = 20;
            // 
            // threeDMecDesign
            // 
            this.threeDMecDesign.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.threeDMecDesign.FillWeight = 180.791F;
            this.threeDMecDesign.HeaderText = "mDe";
            this.threeDMecDesign.Name = "threeDMecDesign";
            this.threeDMecDesign.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.threeDMecDesign.Width = 20;
            // 
            // threeDScanning
            // 
            this.threeDScanning.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.threeDScanning.FillWeight = 94.61394F;
            this.threeDScanning.HeaderText = "Vi";
            this.threeDScanning.Name = "threeDScanning";
            this.threeDScanning.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.threeDScanning.Width = 20;
            // 
            // threeDModeling
            // 
            this.threeDModeling.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.threeDModeling.FillWeight = 94.61394F;
            this.threeDModeling.HeaderText = "Md";
            this.threeDModeling.Name = "threeDModeling";
            this.threeDModeling.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.threeDModeling.Width = 20;
            // 
            // lightFormative
            // 
            this.lightFormative.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lightFormative.FillWeight = 94.61394F;
            this.lightFormative.HeaderText = "Rp";
            this.lightFormative.Name = "lightFormative";
            this.lightFormative.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lightFormative.Width = 20;
            // 
            // silicon
            // 
            this.silicon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.silicon.FillWeight = 94.61394F;
            this.silicon.HeaderText = "Vm";
            this.silicon.Name = "silicon";
            this.silicon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.silicon.Width = 20;
            // 
            // castMolding
            // 
            this.castMolding.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.castMolding.FillWeight = 94.61394F;
            this.castMolding.HeaderText = "Vc";
            this.castMolding.Name = "castMolding";
            this.castMolding.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.castMolding.Width = 28;
            // 
            // paint
            // 
            this.paint.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.paint.FillWeight = 94.61394F;
            this.paint.HeaderText = "Pa";
            this.paint.Name = "paint";
            this.paint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.paint.Width = 28;
            // 
            // otherNum
            // 
            this.otherNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.otherNum.FillWeight = 94.61394F;
            this.otherNum.HeaderText = "Ot";
            this.otherNum.Name = "otherNum";
            this.otherNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.otherNum.Width = 28;
            // 
            // otherName
            // 
            this.otherName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.otherName.FillWeight = 40F;
            this.otherName.HeaderText = "その他";
            this.otherName.MaxInputLength = 30;
            this.otherName.Name = "otherName";
            this.otherName.Width = 190;
            // 
            // acceptanceInspection
            // 
            this.acceptanceInspection.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.acceptanceInspection.FillWeight = 94.61394F;
            this.acceptanceInspection.HeaderText = "検収後無償";
            this.acceptanceInspection.Name = "acceptanceInspection";
            this.acceptanceInspection.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.acceptanceInspection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.acceptanceInspection.Width = 20;
            // 
            // domesticManufact
            // 
            this.domesticManufact.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.domesticManufact.FillWeight = 94.61394F;
            this.domesticManufact.HeaderText = "内製造形なし";
            this.domesticManufact.Name = "domesticManufact";
            this.domesticManufact.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.domesticManufact.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.domesticManufact.Width = 20;
            // 
            // sample
            // 
            this.sample.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sample.FillWeight = 94.61394F;
            this.sample.HeaderText = "サンプル";
            this.sample.Name = "sample";
            this.sample.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sample.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.sample.Width = 20;
            // 
            // sfCastMolding
            // 
            this.sfCastMolding.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sfCastMolding.FillWeight = 94.61394F;
            this.sfCastMolding.HeaderText = "内製注型なし";
            this.sfCastMolding.Name = "sfCastMolding";
            this.sfCastMolding.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sfCastMolding.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.sfCastMolding.Width = 20;
            // 
            // tallyDirectionsNO
            // 
            this.tallyDirectionsNO.FillWeight = 94.61394F;
            this.tallyDirectionsNO.HeaderText = "集計用指示書No";
            this.tallyDirectionsNO.Name = "tallyDirectionsNO";
            // 
            // sfOrOutsourcing
            // 
            this.sfOrOutsourcing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sfOrOutsourcing.FillWeight = 94.61394F;
            this.sfOrOutsourcing.HeaderText = "内製or外注";
            this.sfOrOutsourcing.Items.AddRange(new object[] {
            "内",
            "外",
            "内外",
            ""});
            this.sfOrOutsourcing.Name = "sfOrOutsourcing";
            this.sfOrOutsourcing.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sfOrOutsourcing.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.sfOrOutsourcing.Width = 90;
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Controls.Add(this.txtDirectionsNo);
            this.customGroupBox1.Controls.Add(this.inputDayRadioBtn);
            this.customGroupBox1.Controls.Add(this.directionNoRadioBtn);
            this.customGroupBox1.Controls.Add(this.dtpInputDay);
            this.customGroupBox1.Controls.Add(this.searchBtn);
            this.customGroupBox1.Location = new System.Drawing.Point(8, 56);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Size = new System.Drawing.Size(478, 85);
            this.customGroupBox1.TabIndex = 1;
            this.customGroupBox1.TabStop = false;
            this.customGroupBox1.Text = "データ照会";
            // 
            // txtDirectionsNo
            // 
            this.txtDirectionsNo.CheckOfNotInput = false;
            this.txtDirectionsNo.DisabledBackColor = System.Drawing.SystemColors.Window;
            this.txtDirectionsNo.Enabled = false;
            this.txtDirectionsNo.EnabledBackColor = System.Drawing.SystemColors.Window;
            this.txtDirectionsNo.Location = new System.Drawing.Point(197, 43);
            this.txtDirectionsNo.MaxLength = 9;
            this.txtDirectionsNo.MaxLengthKind = CommonControlsLib.Controls.CustomTextBox.MaxLengthKinds.Byte;
            this.txtDirectionsNo.Name = "txtDirectionsNo";
            this.txtDirectionsNo.Role = null;
            this.txtDirectionsNo.SelectAllOnFocus = true;
            this.txtDirectionsNo.Size = new System.Drawing.Size(160, 19);
            this.txtDirectionsNo.TabIndex = 3;
            this.txtDirectionsNo.TrimSupport = CommonControlsLib.Controls.CustomTextBox.TrimSupportKinds.Both;
            // 
            // inputDayRadioBtn
            // 
            this.inputDayRadioBtn.AutoSize = true;
            this.inputDayRadioBtn.Checked = true;
            this.inputDayRadioBtn.Location = new System.Drawing.Point(20, 21);
            this.inputDayRadioBtn.Name = "inputDayRadioBtn";
            this.inputDayRadioBtn.Size = new System.Drawing.Size(59, 16);
            this.inputDayRadioBtn.TabIndex = 0;
            this.inputDayRadioBtn.TabStop = true;
            this.inputDayRadioBtn.Text = "入力日";
            this.inputDayRadioBtn.UseVisualStyleBackColor = true;
            // 
            // directionNoRadioBtn
            // 
            this.directionNoRadioBtn.AutoSize = true;
            this.directionNoRadioBtn.Location = new System.Drawing.Point(197, 21);
            this.directionNoRadioBtn.Name = "directionNoRadioBtn";
            this.directionNoRadioBtn.Size = new System.Drawing.Size(71, 16);
            this.directionNoRadioBtn.TabIndex = 2;
            this.directionNoRadioBtn.Text = "指示書No";
            this.directionNoRadioBtn.UseVisualStyleBackColor = true;
            this.directionNoRadioBtn.CheckedChanged += new System.EventHandler(this.directionNoRadioBtn_CheckedChanged);
            // 
            // dtpInputDay
            // 
            this.dtpInputDay.CheckOfNotInput = false;
            this.dtpInputDay.CustomFormat = "";
            this.dtpInputDay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInputDay.Location = new System.Drawing.Point(20, 43);
            this.dtpInputDay.Name = "dtpInputDay";
            this.dtpInputDay.NullValueSupport = false;
            this.dtpInputDay.OriginalFormatForDate = CommonControlsLib.Controls.CustomDateTimePicker.OriginalFormatForDateValues.None;
            this.dtpInputDay.Role = null;
            this.dtpInputDay.Size = new System.Drawing.Size(136, 19);
            this.dtpInputDay.TabIndex = 1;
            this.dtpInputDay.Value = new System.DateTime(2010, 8, 6, 20, 7, 31, 500);
            // 
            // searchBtn
            // 
            this.searchBtn.Location = new System.Drawing.Point(378, 34);
            this.searchBtn.Name = "searchBtn";
            this.searchBtn.Size = new System.Drawing.Size(78, 36);
            this.searchBtn.TabIndex = 4;
            this.searchBtn.Text = "検索";
            this.searchBtn.UseVisualStyleBackColor = true;
            this.searchBtn.Click += new System.EventHandler(this.searchBtn_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "指示書No";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "3D/Design";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "3D/Mec.Design";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "3D/Modeling";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "光造形";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "シリコン型";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "注型品";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "塗装";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "その他名称";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "その他数量";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "集計用指示書NO";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // 
            // LblTitle
            // 
            this.LblTitle.Font = new System.Drawing.Font("HG丸ｺﾞｼｯｸM-PRO", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblTitle.ForeColor = System.Drawing.Color.White;
            this.LblTitle.Image = global::ProcessDirective.Properties.Resources.labelImage;
            this.LblTitle.Location = new System.Drawing.Point(-4, 9);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(1022, 32);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "　　受注数・原価集計用登録画面";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SummaryRegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(1018, 725);
            this.Controls.Add(this.LblTitle);
            this.Controls.Add(this.dgvSummaryRegist);
            this.Controls.Add(this.customGroupBox1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnRegist);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SummaryRegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "受注数・原価集計用登録画面";
            this.Load += new System.EventHandler(this.SummaryRegisterForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SummaryRegisterForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummaryRegist)).EndInit();
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Button btnExit;
        private CommonControlsLib.Controls.CustomDataGridView dgvSummaryRegist;
        private CommonControlsLib.Controls.CustomGroupBox customGroupBox1;
        private System.Windows.Forms.RadioButton directionNoRadioBtn;
        private System.Windows.Forms.Button searchBtn;
        private System.Windows.Forms.RadioButton inputDayRadioBtn;
        private CommonControlsLib.Controls.CustomTextBox txtDirectionsNo;
        private CommonControlsLib.Controls.CustomDateTimePicker dtpInputDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn shijishoNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn threeDDesign;
        private System.Windows.Forms.DataGridViewTextBoxColumn threeDMecDesign;
        private System.Windows.Forms.DataGridViewTextBoxColumn threeDScanning;
        private System.Windows.Forms.DataGridViewTextBoxColumn threeDModeling;
        private System.Windows.Forms.DataGridViewTextBoxColumn lightFormative;
        private System.Windows.Forms.DataGridViewTextBoxColumn silicon;
        private System.Windows.Forms.DataGridViewTextBoxColumn castMolding;
        private System.Windows.Forms.DataGridViewTextBoxColumn paint;
        private System.Windows.Forms.DataGridViewTextBoxColumn otherNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn otherName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn acceptanceInspection;
        private System.Windows.Forms.DataGridViewCheckBoxColumn domesticManufact;
        private System.Windows.Forms.DataGridViewCheckBoxColumn sample;
        private System.Windows.Forms.DataGridViewCheckBoxColumn sfCastMolding;
        private System.Windows.Forms.DataGridViewTextBoxColumn tallyDirectionsNO;
        private System.Windows.Forms.DataGridViewComboBoxColumn sfOrOutsourcing;
        private System.Windows.Forms.Label LblTitle;
    }
}
