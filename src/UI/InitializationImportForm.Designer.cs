namespace Tornevex.UI
{
    partial class InitializationImportForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitializationImportForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel2 = new Panel();
            label2 = new Label();
            txtFilePath = new TextBox();
            btnBrowse = new Button();
            btnPreview = new Button();
            lblPreview = new Label();
            btnImport = new Button();
            btnSkip = new Button();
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
            panel1.Size = new Size(1000, 94);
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
            label1.Location = new Point(452, 1);
            label1.Name = "label1";
            label1.Size = new Size(528, 55);
            label1.TabIndex = 0;
            label1.Text = "استيراد البيانات الأولية";
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.ControlLightLight;
            panel2.BackgroundImageLayout = ImageLayout.Stretch;
            panel2.Controls.Add(btnSkip);
            panel2.Controls.Add(btnImport);
            panel2.Controls.Add(lblPreview);
            panel2.Controls.Add(btnPreview);
            panel2.Controls.Add(btnBrowse);
            panel2.Controls.Add(txtFilePath);
            panel2.Controls.Add(label2);
            panel2.Font = new Font("Amiri", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panel2.Location = new Point(2, 110);
            panel2.Name = "panel2";
            panel2.Size = new Size(400, 527);
            panel2.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(170, 8);
            label2.Name = "label2";
            label2.TabIndex = 0;
            label2.Text = "ملف Excel (xlsx)";
            // 
            // txtFilePath
            // 
            txtFilePath.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtFilePath.Location = new Point(17, 46);
            txtFilePath.Name = "txtFilePath";
            txtFilePath.Size = new Size(366, 40);
            txtFilePath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            btnBrowse.BackColor = Color.AliceBlue;
            btnBrowse.Cursor = Cursors.Hand;
            btnBrowse.Font = new Font("Adobe Naskh Medium", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBrowse.Location = new Point(202, 98);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Padding = new Padding(0, 0, 5, 0);
            btnBrowse.Size = new Size(181, 56);
            btnBrowse.TabIndex = 2;
            btnBrowse.Text = "اختيار ملف";
            btnBrowse.UseVisualStyleBackColor = false;
            // 
            // btnPreview
            // 
            btnPreview.BackColor = Color.AliceBlue;
            btnPreview.Cursor = Cursors.Hand;
            btnPreview.Font = new Font("Adobe Naskh Medium", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPreview.Image = Properties.Resources.search;
            btnPreview.ImageAlign = ContentAlignment.MiddleLeft;
            btnPreview.Location = new Point(17, 98);
            btnPreview.Name = "btnPreview";
            btnPreview.Padding = new Padding(0, 0, 5, 0);
            btnPreview.Size = new Size(171, 56);
            btnPreview.TabIndex = 3;
            btnPreview.Text = "معاينة";
            btnPreview.TextAlign = ContentAlignment.MiddleRight;
            btnPreview.UseVisualStyleBackColor = false;
            // 
            // lblPreview
            // 
            lblPreview.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPreview.Location = new Point(17, 170);
            lblPreview.Name = "lblPreview";
            lblPreview.Size = new Size(366, 200);
            lblPreview.TabIndex = 4;
            lblPreview.Text = "";
            // 
            // btnImport
            // 
            btnImport.BackColor = Color.MintCream;
            btnImport.Cursor = Cursors.Hand;
            btnImport.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnImport.Image = Properties.Resources.save;
            btnImport.ImageAlign = ContentAlignment.MiddleLeft;
            btnImport.Location = new Point(202, 440);
            btnImport.Name = "btnImport";
            btnImport.Padding = new Padding(0, 0, 5, 0);
            btnImport.Size = new Size(181, 66);
            btnImport.TabIndex = 5;
            btnImport.Text = "استيراد";
            btnImport.TextAlign = ContentAlignment.MiddleRight;
            btnImport.UseVisualStyleBackColor = false;
            // 
            // btnSkip
            // 
            btnSkip.BackColor = Color.LavenderBlush;
            btnSkip.Cursor = Cursors.Hand;
            btnSkip.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSkip.Location = new Point(17, 440);
            btnSkip.Name = "btnSkip";
            btnSkip.Padding = new Padding(0, 0, 5, 0);
            btnSkip.Size = new Size(171, 66);
            btnSkip.TabIndex = 6;
            btnSkip.Text = "تخطي";
            btnSkip.UseVisualStyleBackColor = false;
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
            dataGridView1.Size = new Size(590, 536);
            dataGridView1.TabIndex = 2;
            // 
            // InitializationImportForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1000, 640);
            Controls.Add(dataGridView1);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4);
            Name = "InitializationImportForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "استيراد البيانات الأولية";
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
        private TextBox txtFilePath;
        private Button btnBrowse;
        private Button btnPreview;
        private Label lblPreview;
        private Button btnImport;
        private Button btnSkip;
        private Panel panel3;
        private DataGridView dataGridView1;
    }
}
