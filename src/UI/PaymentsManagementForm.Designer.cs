namespace Tornevex.UI
{
    partial class PaymentsManagementForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentsManagementForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel2 = new Panel();
            label2 = new Label();
            dtpFrom = new DateTimePicker();
            label3 = new Label();
            dtpTo = new DateTimePicker();
            label4 = new Label();
            txtSearch = new TextBox();
            btnSearch = new Button();
            btnReverse = new Button();
            btnReprint = new Button();
            panel3 = new Panel();
            dataGridView1 = new DataGridView();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.InactiveCaption;
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1180, 94);
            panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(2, 2);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(185, 91);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(830, 1);
            label1.Name = "label1";
            label1.Size = new Size(330, 55);
            label1.TabIndex = 0;
            label1.Text = "إدارة المدفوعات";
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.ControlLightLight;
            panel2.BackgroundImageLayout = ImageLayout.Stretch;
            panel2.Controls.Add(btnReprint);
            panel2.Controls.Add(btnReverse);
            panel2.Controls.Add(btnSearch);
            panel2.Controls.Add(txtSearch);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(dtpTo);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(dtpFrom);
            panel2.Controls.Add(label2);
            panel2.Font = new Font("Amiri", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panel2.Location = new Point(2, 110);
            panel2.Name = "panel2";
            panel2.Size = new Size(400, 630);
            panel2.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(290, 8);
            label2.Name = "label2";
            label2.TabIndex = 0;
            label2.Text = "من تاريخ";
            // 
            // dtpFrom
            // 
            dtpFrom.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpFrom.Location = new Point(17, 46);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new Size(366, 40);
            dtpFrom.TabIndex = 1;
            dtpFrom.Format = DateTimePickerFormat.Short;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(290, 90);
            label3.Name = "label3";
            label3.TabIndex = 2;
            label3.Text = "إلى تاريخ";
            // 
            // dtpTo
            // 
            dtpTo.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpTo.Location = new Point(17, 128);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new Size(366, 40);
            dtpTo.TabIndex = 3;
            dtpTo.Format = DateTimePickerFormat.Short;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(140, 172);
            label4.Name = "label4";
            label4.TabIndex = 4;
            label4.Text = "اسم الطالب أو رقم الهاتف";
            // 
            // txtSearch
            // 
            txtSearch.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtSearch.Location = new Point(17, 210);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(366, 40);
            txtSearch.TabIndex = 5;
            // 
            // btnSearch
            // 
            btnSearch.BackColor = Color.AliceBlue;
            btnSearch.Cursor = Cursors.Hand;
            btnSearch.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSearch.Image = Properties.Resources.search;
            btnSearch.ImageAlign = ContentAlignment.MiddleLeft;
            btnSearch.Location = new Point(17, 262);
            btnSearch.Name = "btnSearch";
            btnSearch.Padding = new Padding(0, 0, 5, 0);
            btnSearch.Size = new Size(366, 66);
            btnSearch.TabIndex = 6;
            btnSearch.Text = "بحــث";
            btnSearch.TextAlign = ContentAlignment.MiddleRight;
            btnSearch.UseVisualStyleBackColor = false;
            // 
            // btnReverse
            // 
            btnReverse.BackColor = Color.LavenderBlush;
            btnReverse.Cursor = Cursors.Hand;
            btnReverse.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnReverse.Image = Properties.Resources.priority_arrows;
            btnReverse.ImageAlign = ContentAlignment.MiddleLeft;
            btnReverse.Location = new Point(17, 420);
            btnReverse.Name = "btnReverse";
            btnReverse.Padding = new Padding(0, 0, 5, 0);
            btnReverse.Size = new Size(366, 66);
            btnReverse.TabIndex = 7;
            btnReverse.Text = "التراجع عن الدفعة";
            btnReverse.TextAlign = ContentAlignment.MiddleRight;
            btnReverse.UseVisualStyleBackColor = false;
            // 
            // btnReprint
            // 
            btnReprint.BackColor = Color.MintCream;
            btnReprint.Cursor = Cursors.Hand;
            btnReprint.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnReprint.Image = Properties.Resources.validating_receipt;
            btnReprint.ImageAlign = ContentAlignment.MiddleLeft;
            btnReprint.Location = new Point(17, 500);
            btnReprint.Name = "btnReprint";
            btnReprint.Padding = new Padding(0, 0, 5, 0);
            btnReprint.Size = new Size(366, 66);
            btnReprint.TabIndex = 8;
            btnReprint.Text = "إعادة طباعة الإيصال";
            btnReprint.TextAlign = ContentAlignment.MiddleRight;
            btnReprint.UseVisualStyleBackColor = false;
            // 
            // panel3
            // 
            panel3.BackColor = SystemColors.HotTrack;
            panel3.Location = new Point(2, 101);
            panel3.Name = "panel3";
            panel3.Size = new Size(400, 10);
            panel3.TabIndex = 0;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Font = new Font("29LT Riwaya", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.GridColor = SystemColors.InactiveBorder;
            dataGridView1.Location = new Point(408, 101);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.Size = new Size(770, 639);
            dataGridView1.TabIndex = 2;
            // 
            // PaymentsManagementForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1180, 740);
            Controls.Add(dataGridView1);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4);
            Name = "PaymentsManagementForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "إدارة المدفوعات";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private PictureBox pictureBox1;
        private Label label1;
        private Panel panel2;
        private Label label2;
        private DateTimePicker dtpFrom;
        private Label label3;
        private DateTimePicker dtpTo;
        private Label label4;
        private TextBox txtSearch;
        private Button btnSearch;
        private Button btnReverse;
        private Button btnReprint;
        private Panel panel3;
        private DataGridView dataGridView1;
    }
}
