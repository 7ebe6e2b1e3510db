namespace Tornevex.UI
{
    partial class ExpensesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpensesForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel2 = new Panel();
            label2 = new Label();
            dtpExpenseDate = new DateTimePicker();
            label3 = new Label();
            txtDescription = new TextBox();
            label4 = new Label();
            txtAmount = new TextBox();
            label5 = new Label();
            cbPaymentMethod = new ComboBox();
            label6 = new Label();
            cbExpenseItem = new ComboBox();
            btnAddItem = new Button();
            label7 = new Label();
            txtNotes = new TextBox();
            btnSubmit = new Button();
            btnDelete = new Button();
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
            panel1.Size = new Size(1100, 94);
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
            label1.Location = new Point(882, 1);
            label1.Name = "label1";
            label1.Size = new Size(198, 55);
            label1.TabIndex = 0;
            label1.Text = "المصروفات";
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.ControlLightLight;
            panel2.BackgroundImageLayout = ImageLayout.Stretch;
            panel2.Controls.Add(btnDelete);
            panel2.Controls.Add(btnSubmit);
            panel2.Controls.Add(txtNotes);
            panel2.Controls.Add(label7);
            panel2.Controls.Add(btnAddItem);
            panel2.Controls.Add(cbExpenseItem);
            panel2.Controls.Add(label6);
            panel2.Controls.Add(cbPaymentMethod);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(txtAmount);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(txtDescription);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(dtpExpenseDate);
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
            label2.Location = new Point(280, 8);
            label2.Name = "label2";
            label2.TabIndex = 0;
            label2.Text = "التاريخ";
            // 
            // dtpExpenseDate
            // 
            dtpExpenseDate.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpExpenseDate.Location = new Point(17, 46);
            dtpExpenseDate.Name = "dtpExpenseDate";
            dtpExpenseDate.Size = new Size(366, 40);
            dtpExpenseDate.TabIndex = 1;
            dtpExpenseDate.Format = DateTimePickerFormat.Short;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(300, 90);
            label3.Name = "label3";
            label3.TabIndex = 2;
            label3.Text = "البيان";
            // 
            // txtDescription
            // 
            txtDescription.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDescription.Location = new Point(17, 128);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(366, 40);
            txtDescription.TabIndex = 3;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(300, 172);
            label4.Name = "label4";
            label4.TabIndex = 4;
            label4.Text = "المبلغ";
            // 
            // txtAmount
            // 
            txtAmount.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAmount.Location = new Point(17, 210);
            txtAmount.Name = "txtAmount";
            txtAmount.Size = new Size(366, 40);
            txtAmount.TabIndex = 5;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.Location = new Point(245, 254);
            label5.Name = "label5";
            label5.TabIndex = 6;
            label5.Text = "طريقة الدفع";
            // 
            // cbPaymentMethod
            // 
            cbPaymentMethod.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbPaymentMethod.Location = new Point(17, 292);
            cbPaymentMethod.Name = "cbPaymentMethod";
            cbPaymentMethod.Size = new Size(366, 40);
            cbPaymentMethod.TabIndex = 7;
            cbPaymentMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new Point(320, 336);
            label6.Name = "label6";
            label6.TabIndex = 8;
            label6.Text = "البند";
            // 
            // cbExpenseItem
            // 
            cbExpenseItem.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbExpenseItem.Location = new Point(70, 374);
            cbExpenseItem.Name = "cbExpenseItem";
            cbExpenseItem.Size = new Size(313, 40);
            cbExpenseItem.TabIndex = 9;
            cbExpenseItem.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // btnAddItem
            // 
            btnAddItem.BackColor = Color.AliceBlue;
            btnAddItem.Cursor = Cursors.Hand;
            btnAddItem.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAddItem.Image = Properties.Resources.square_plus;
            btnAddItem.Location = new Point(17, 372);
            btnAddItem.Name = "btnAddItem";
            btnAddItem.Padding = new Padding(0, 0, 5, 0);
            btnAddItem.Size = new Size(45, 44);
            btnAddItem.TabIndex = 10;
            btnAddItem.ImageAlign = ContentAlignment.MiddleCenter;
            btnAddItem.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new Point(280, 418);
            label7.Name = "label7";
            label7.TabIndex = 11;
            label7.Text = "ملاحظات";
            // 
            // txtNotes
            // 
            txtNotes.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtNotes.Location = new Point(17, 456);
            txtNotes.Name = "txtNotes";
            txtNotes.Size = new Size(366, 40);
            txtNotes.TabIndex = 12;
            // 
            // btnSubmit
            // 
            btnSubmit.BackColor = Color.MintCream;
            btnSubmit.Cursor = Cursors.Hand;
            btnSubmit.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSubmit.Image = Properties.Resources.save;
            btnSubmit.ImageAlign = ContentAlignment.MiddleLeft;
            btnSubmit.Location = new Point(242, 540);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Padding = new Padding(0, 0, 5, 0);
            btnSubmit.Size = new Size(141, 66);
            btnSubmit.TabIndex = 13;
            btnSubmit.Text = "حفـــظ";
            btnSubmit.TextAlign = ContentAlignment.MiddleRight;
            btnSubmit.UseVisualStyleBackColor = false;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = Color.LavenderBlush;
            btnDelete.Cursor = Cursors.Hand;
            btnDelete.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDelete.Image = Properties.Resources.trash;
            btnDelete.ImageAlign = ContentAlignment.MiddleLeft;
            btnDelete.Location = new Point(17, 540);
            btnDelete.Name = "btnDelete";
            btnDelete.Padding = new Padding(0, 0, 5, 0);
            btnDelete.Size = new Size(141, 66);
            btnDelete.TabIndex = 14;
            btnDelete.Text = "حــــذف";
            btnDelete.TextAlign = ContentAlignment.MiddleRight;
            btnDelete.UseVisualStyleBackColor = false;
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
            dataGridView1.Size = new Size(690, 639);
            dataGridView1.TabIndex = 2;
            // 
            // ExpensesForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1100, 740);
            Controls.Add(dataGridView1);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4);
            Name = "ExpensesForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "المصروفات";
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
        private DateTimePicker dtpExpenseDate;
        private Label label3;
        private TextBox txtDescription;
        private Label label4;
        private TextBox txtAmount;
        private Label label5;
        private ComboBox cbPaymentMethod;
        private Label label6;
        private ComboBox cbExpenseItem;
        private Button btnAddItem;
        private Label label7;
        private TextBox txtNotes;
        private Button btnSubmit;
        private Button btnDelete;
        private Panel panel3;
        private DataGridView dataGridView1;
    }
}
