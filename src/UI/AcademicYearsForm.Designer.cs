namespace Tornevex.UI
{
    partial class AcademicYearsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcademicYearsForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel2 = new Panel();
            chkIsActive = new CheckBox();
            btnDelete = new Button();
            btnSubmit = new Button();
            txtName = new TextBox();
            label2 = new Label();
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
            panel1.Size = new Size(719, 94);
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
            label1.Location = new Point(527, 1);
            label1.Name = "label1";
            label1.Size = new Size(190, 55);
            label1.TabIndex = 0;
            label1.Text = "السنوات الدراسية";
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.ControlLightLight;
            panel2.BackgroundImageLayout = ImageLayout.Stretch;
            panel2.Controls.Add(chkIsActive);
            panel2.Controls.Add(btnDelete);
            panel2.Controls.Add(btnSubmit);
            panel2.Controls.Add(txtName);
            panel2.Controls.Add(label2);
            panel2.Font = new Font("Amiri", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panel2.Location = new Point(2, 110);
            panel2.Name = "panel2";
            panel2.Size = new Size(325, 427);
            panel2.TabIndex = 1;
            // 
            // chkIsActive
            // 
            chkIsActive.AutoSize = true;
            chkIsActive.Checked = true;
            chkIsActive.CheckState = CheckState.Checked;
            chkIsActive.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkIsActive.Location = new Point(215, 147);
            chkIsActive.Name = "chkIsActive";
            chkIsActive.Size = new Size(92, 42);
            chkIsActive.TabIndex = 8;
            chkIsActive.Text = "نشطة";
            chkIsActive.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = Color.LavenderBlush;
            btnDelete.Cursor = Cursors.Hand;
            btnDelete.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDelete.Image = Properties.Resources.trash;
            btnDelete.ImageAlign = ContentAlignment.MiddleLeft;
            btnDelete.Location = new Point(17, 347);
            btnDelete.Name = "btnDelete";
            btnDelete.Padding = new Padding(0, 0, 5, 0);
            btnDelete.Size = new Size(141, 66);
            btnDelete.TabIndex = 7;
            btnDelete.Text = "حــــذف";
            btnDelete.TextAlign = ContentAlignment.MiddleRight;
            btnDelete.UseVisualStyleBackColor = false;
            // 
            // btnSubmit
            // 
            btnSubmit.BackColor = Color.MintCream;
            btnSubmit.Cursor = Cursors.Hand;
            btnSubmit.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSubmit.Image = Properties.Resources.save;
            btnSubmit.ImageAlign = ContentAlignment.MiddleLeft;
            btnSubmit.Location = new Point(174, 347);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Padding = new Padding(0, 0, 5, 0);
            btnSubmit.Size = new Size(141, 66);
            btnSubmit.TabIndex = 6;
            btnSubmit.Text = "حفـــظ";
            btnSubmit.TextAlign = ContentAlignment.MiddleRight;
            btnSubmit.UseVisualStyleBackColor = false;
            // 
            // txtName
            // 
            txtName.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtName.Location = new Point(17, 73);
            txtName.Name = "txtName";
            txtName.Size = new Size(298, 40);
            txtName.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(188, 32);
            label2.Name = "label2";
            label2.Size = new Size(127, 38);
            label2.TabIndex = 0;
            label2.Text = "السنة الدراسية";
            // 
            // panel3
            // 
            panel3.BackColor = SystemColors.HotTrack;
            panel3.Location = new Point(2, 101);
            panel3.Name = "panel3";
            panel3.Size = new Size(325, 10);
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
            dataGridView1.Location = new Point(333, 101);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.Size = new Size(383, 436);
            dataGridView1.TabIndex = 2;
            // 
            // AcademicYearsForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(719, 536);
            Controls.Add(dataGridView1);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4);
            Name = "AcademicYearsForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "السنوات الدراسية";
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
        private Label label1;
        private PictureBox pictureBox1;
        private Panel panel2;
        private CheckBox chkIsActive;
        private Button btnDelete;
        private Button btnSubmit;
        private TextBox txtName;
        private Label label2;
        private Panel panel3;
        private DataGridView dataGridView1;
    }
}
