namespace ProcessDirective
{
    partial class ProcessDirectiveMenuForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessDirectiveMenuForm));
            this.btnRegist = new System.Windows.Forms.Button();
            this.btnRegistForSummary = new System.Windows.Forms.Button();
            this.btnProgress = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnSummary = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(81, 17);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(222, 38);
            this.btnRegist.TabIndex = 0;
            this.btnRegist.Text = "作業指示書登録";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnRegistForSummary
            // 
            this.btnRegistForSummary.Location = new System.Drawing.Point(81, 74);
            this.btnRegistForSummary.Name = "btnRegistForSummary";
            this.btnRegistForSummary.Size = new System.Drawing.Size(222, 38);
            this.btnRegistForSummary.TabIndex = 1;
            this.btnRegistForSummary.Text = "受注数・原価集計用登録";
            this.btnRegistForSummary.UseVisualStyleBackColor = true;
            this.btnRegistForSummary.Click += new System.EventHandler(this.btnRegistForSummary_Click);
            // 
            // btnProgress
            // 
            this.btnProgress.Location = new System.Drawing.Point(81, 134);
            this.btnProgress.Name = "btnProgress";
            this.btnProgress.Size = new System.Drawing.Size(222, 38);
            this.btnProgress.TabIndex = 2;
            this.btnProgress.Text = "進行中一覧";
            this.btnProgress.UseVisualStyleBackColor = true;
            this.btnProgress.Click += new System.EventHandler(this.btnProgress_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(275, 248);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(102, 37);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "戻る";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnSummary
            // 
            this.btnSummary.Location = new System.Drawing.Point(81, 196);
            this.btnSummary.Name = "btnSummary";
            this.btnSummary.Size = new System.Drawing.Size(222, 38);
            this.btnSummary.TabIndex = 3;
            this.btnSummary.Text = "集計日一覧";
            this.btnSummary.UseVisualStyleBackColor = true;
            this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 202);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 31);
            this.button1.TabIndex = 5;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ProcessDirectiveMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(389, 297);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSummary);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnProgress);
            this.Controls.Add(this.btnRegistForSummary);
            this.Controls.Add(this.btnRegist);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ProcessDirectiveMenuForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "作業指示メニュー画面";
            this.Load += new System.EventHandler(this.ProcessDirectiveMenuForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessDirectiveMenuForm_FormClosing);
            this.ResumeLayout(false);

        }

        //**********************************
        //*  デザイン
        //**********************************
        private System.Windows.Forms.Button btnRegist;
        private System.Windows.Forms.Button btnRegistForSummary;
        private System.Windows.Forms.Button btnProgress;
        private System.Windows.Forms.Button btnBack;

        private System.Windows.Forms.Button btnSummary;
        private System.Windows.Forms.Button button1;
    }
}
