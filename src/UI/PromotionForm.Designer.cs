namespace Tornevex.UI
{
    partial class PromotionForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panelSidebar;
        private System.Windows.Forms.ComboBox cbCurrentAcademicYear;
        private System.Windows.Forms.Label lblCurrentAcademicYear;
        private System.Windows.Forms.Panel panelDivider;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox cbTargetAcademicYear;
        private System.Windows.Forms.Label lblTargetAcademicYear;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Button btnPromote;
        private System.Windows.Forms.PictureBox pictureBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromotionForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            panelHeader = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            lblTitle = new System.Windows.Forms.Label();
            panelSidebar = new System.Windows.Forms.Panel();
            btnPromote = new System.Windows.Forms.Button();
            lblHint = new System.Windows.Forms.Label();
            cbTargetAcademicYear = new System.Windows.Forms.ComboBox();
            lblTargetAcademicYear = new System.Windows.Forms.Label();
            cbCurrentAcademicYear = new System.Windows.Forms.ComboBox();
            lblCurrentAcademicYear = new System.Windows.Forms.Label();
            panelDivider = new System.Windows.Forms.Panel();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panelSidebar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = System.Drawing.SystemColors.InactiveCaption;
            panelHeader.Controls.Add(pictureBox1);
            panelHeader.Controls.Add(lblTitle);
            panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            panelHeader.Location = new System.Drawing.Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new System.Drawing.Size(1100, 94);
            panelHeader.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(4, 2);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(185, 91);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Adobe Naskh Medium", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitle.Location = new System.Drawing.Point(929, 6);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(147, 55);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "ترحيل الطلبة";
            // 
            // panelSidebar
            // 
            panelSidebar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            panelSidebar.Controls.Add(btnPromote);
            panelSidebar.Controls.Add(lblHint);
            panelSidebar.Controls.Add(cbTargetAcademicYear);
            panelSidebar.Controls.Add(lblTargetAcademicYear);
            panelSidebar.Controls.Add(cbCurrentAcademicYear);
            panelSidebar.Controls.Add(lblCurrentAcademicYear);
            panelSidebar.Location = new System.Drawing.Point(12, 110);
            panelSidebar.Name = "panelSidebar";
            panelSidebar.Size = new System.Drawing.Size(325, 558);
            panelSidebar.TabIndex = 1;
            // 
            // btnPromote
            // 
            btnPromote.BackColor = System.Drawing.Color.Honeydew;
            btnPromote.Cursor = System.Windows.Forms.Cursors.Hand;
            btnPromote.Font = new System.Drawing.Font("Adobe Naskh Medium", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnPromote.Image = Properties.Resources.priority_arrows;
            btnPromote.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnPromote.Location = new System.Drawing.Point(17, 385);
            btnPromote.Name = "btnPromote";
            btnPromote.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            btnPromote.Size = new System.Drawing.Size(298, 66);
            btnPromote.TabIndex = 5;
            btnPromote.Text = "ترحيل";
            btnPromote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnPromote.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnPromote.UseVisualStyleBackColor = false;
            // 
            // lblHint
            // 
            lblHint.BackColor = System.Drawing.Color.LavenderBlush;
            lblHint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblHint.Font = new System.Drawing.Font("29LT Riwaya", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblHint.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            lblHint.Location = new System.Drawing.Point(17, 203);
            lblHint.Name = "lblHint";
            lblHint.Padding = new System.Windows.Forms.Padding(8);
            lblHint.Size = new System.Drawing.Size(298, 153);
            lblHint.TabIndex = 4;
            lblHint.Text = "يتم حفظ حالة كل طالب مباشرة عند تغييرها.\r\nالناجح ينتقل للصف التالي.\r\nالراسب يعاد تسجيله في نفس الصف.\r\nالمنسحب والمتخرج لا يتم ترحيلهم.";
            // 
            // cbTargetAcademicYear
            // 
            cbTargetAcademicYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbTargetAcademicYear.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cbTargetAcademicYear.FormattingEnabled = true;
            cbTargetAcademicYear.Location = new System.Drawing.Point(17, 146);
            cbTargetAcademicYear.Name = "cbTargetAcademicYear";
            cbTargetAcademicYear.Size = new System.Drawing.Size(298, 40);
            cbTargetAcademicYear.TabIndex = 3;
            // 
            // lblTargetAcademicYear
            // 
            lblTargetAcademicYear.AutoSize = true;
            lblTargetAcademicYear.Font = new System.Drawing.Font("29LT Riwaya", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblTargetAcademicYear.Location = new System.Drawing.Point(172, 105);
            lblTargetAcademicYear.Name = "lblTargetAcademicYear";
            lblTargetAcademicYear.Size = new System.Drawing.Size(148, 38);
            lblTargetAcademicYear.TabIndex = 2;
            lblTargetAcademicYear.Text = "السنة الجديدة";
            // 
            // cbCurrentAcademicYear
            // 
            cbCurrentAcademicYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbCurrentAcademicYear.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cbCurrentAcademicYear.FormattingEnabled = true;
            cbCurrentAcademicYear.Location = new System.Drawing.Point(17, 52);
            cbCurrentAcademicYear.Name = "cbCurrentAcademicYear";
            cbCurrentAcademicYear.Size = new System.Drawing.Size(298, 40);
            cbCurrentAcademicYear.TabIndex = 1;
            // 
            // lblCurrentAcademicYear
            // 
            lblCurrentAcademicYear.AutoSize = true;
            lblCurrentAcademicYear.Font = new System.Drawing.Font("29LT Riwaya", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCurrentAcademicYear.Location = new System.Drawing.Point(179, 11);
            lblCurrentAcademicYear.Name = "lblCurrentAcademicYear";
            lblCurrentAcademicYear.Size = new System.Drawing.Size(138, 38);
            lblCurrentAcademicYear.TabIndex = 0;
            lblCurrentAcademicYear.Text = "السنة الحالية";
            // 
            // panelDivider
            // 
            panelDivider.BackColor = System.Drawing.SystemColors.HotTrack;
            panelDivider.Location = new System.Drawing.Point(12, 101);
            panelDivider.Name = "panelDivider";
            panelDivider.Size = new System.Drawing.Size(325, 10);
            panelDivider.TabIndex = 2;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("29LT Riwaya", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.GridColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridView1.Location = new System.Drawing.Point(343, 101);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.Size = new System.Drawing.Size(753, 567);
            dataGridView1.TabIndex = 3;
            // 
            // PromotionForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(11F, 28F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 680);
            Controls.Add(dataGridView1);
            Controls.Add(panelDivider);
            Controls.Add(panelSidebar);
            Controls.Add(panelHeader);
            Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "PromotionForm";
            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "ترفيع الطلاب";
            panelHeader.ResumeLayout(false);
            panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panelSidebar.ResumeLayout(false);
            panelSidebar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
