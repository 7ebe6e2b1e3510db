namespace Tornevex.UI
{
    partial class PaymentForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel2 = new Panel();
            btnPay = new Button();
            txtAmount = new TextBox();
            label5 = new Label();
            cbPaymentMethod = new ComboBox();
            label4 = new Label();
            cbStudent = new ComboBox();
            label2 = new Label();
            txtRemainingBalance = new TextBox();
            label3 = new Label();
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
            pictureBox1.Location = new Point(0, 1);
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
            label1.Location = new Point(965, 1);
            label1.Name = "label1";
            label1.Size = new Size(132, 55);
            label1.TabIndex = 0;
            label1.Text = "شاشة الدفع";
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.ControlLightLight;
            panel2.Controls.Add(btnPay);
            panel2.Controls.Add(txtAmount);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(cbPaymentMethod);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(cbStudent);
            panel2.Controls.Add(label2);
            panel2.Font = new Font("Amiri", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panel2.Location = new Point(2, 109);
            panel2.Name = "panel2";
            panel2.Size = new Size(301, 523);
            panel2.TabIndex = 1;
            // 
            // btnPay
            // 
            btnPay.BackColor = Color.MintCream;
            btnPay.Cursor = Cursors.Hand;
            btnPay.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPay.Image = Properties.Resources.validating_receipt;
            btnPay.ImageAlign = ContentAlignment.MiddleRight;
            btnPay.Location = new Point(9, 430);
            btnPay.Name = "btnPay";
            btnPay.Size = new Size(284, 66);
            btnPay.TabIndex = 4;
            btnPay.Text = "دفــــــــــــع";
            btnPay.TextAlign = ContentAlignment.MiddleLeft;
            btnPay.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnPay.UseVisualStyleBackColor = false;
            btnPay.Click += BtnPay_Click;
            // 
            // txtAmount
            // 
            txtAmount.Font = new Font("29LT Riwaya", 22.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAmount.Location = new Point(9, 266);
            txtAmount.Margin = new Padding(10);
            txtAmount.Name = "txtAmount";
            txtAmount.Size = new Size(284, 59);
            txtAmount.TabIndex = 3;
            txtAmount.TextAlign = HorizontalAlignment.Center;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.Location = new Point(147, 225);
            label5.Name = "label5";
            label5.Size = new Size(152, 38);
            label5.TabIndex = 6;
            label5.Text = "المبلغ المدفوع";
            // 
            // cbPaymentMethod
            // 
            cbPaymentMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPaymentMethod.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbPaymentMethod.FormattingEnabled = true;
            cbPaymentMethod.Location = new Point(9, 163);
            cbPaymentMethod.Name = "cbPaymentMethod";
            cbPaymentMethod.Size = new Size(284, 40);
            cbPaymentMethod.TabIndex = 2;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(172, 122);
            label4.Name = "label4";
            label4.Size = new Size(127, 38);
            label4.TabIndex = 4;
            label4.Text = "طريقة الدفع";
            // 
            // cbStudent
            // 
            cbStudent.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStudent.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbStudent.FormattingEnabled = true;
            cbStudent.Location = new Point(9, 61);
            cbStudent.Name = "cbStudent";
            cbStudent.Size = new Size(284, 40);
            cbStudent.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(154, 20);
            label2.Name = "label2";
            label2.Size = new Size(145, 38);
            label2.TabIndex = 0;
            label2.Text = "اختيار الطالب";
            // 
            // txtRemainingBalance
            // 
            txtRemainingBalance.BackColor = SystemColors.Info;
            txtRemainingBalance.Font = new Font("29LT Riwaya", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtRemainingBalance.Location = new Point(907, 568);
            txtRemainingBalance.Name = "txtRemainingBalance";
            txtRemainingBalance.ReadOnly = true;
            txtRemainingBalance.Size = new Size(181, 50);
            txtRemainingBalance.TabIndex = 3;
            txtRemainingBalance.Text = "0.00";
            txtRemainingBalance.TextAlign = HorizontalAlignment.Center;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(742, 573);
            label3.Name = "label3";
            label3.Size = new Size(159, 38);
            label3.TabIndex = 2;
            label3.Text = "الرصيد المتبقي";
            // 
            // panel3
            // 
            panel3.BackColor = SystemColors.HotTrack;
            panel3.Location = new Point(2, 100);
            panel3.Name = "panel3";
            panel3.Size = new Size(301, 10);
            panel3.TabIndex = 2;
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
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.GridColor = SystemColors.InactiveBorder;
            dataGridView1.Location = new Point(309, 109);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.Size = new Size(784, 442);
            dataGridView1.TabIndex = 3;
            dataGridView1.RowPrePaint += dataGridView1_RowPrePaint;
            // 
            // PaymentForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1100, 630);
            Controls.Add(dataGridView1);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(txtRemainingBalance);
            Controls.Add(label3);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Margin = new Padding(4);
            Name = "PaymentForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "الدفع";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private Label label2;
        private Label label4;
        private ComboBox cbStudent;
        private Button btnPay;
        private TextBox txtAmount;
        private Label label5;
        private ComboBox cbPaymentMethod;
        private Panel panel3;
        private DataGridView dataGridView1;
        private PictureBox pictureBox1;
        private TextBox txtRemainingBalance;
        private Label label3;
    }
}
