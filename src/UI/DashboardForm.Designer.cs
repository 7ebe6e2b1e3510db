using System.ComponentModel;
using System.Windows.Forms;

namespace Tornevex.UI
{
    partial class DashboardForm
    {
        private IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTotalFees;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTotalPaid;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtInstallmentsSummary;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TextBox txtRemaining;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TextBox txtStudentName;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.TextBox txtRegistrationDate;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.DateTimePicker dateTimePickerDueDate;
        private System.Windows.Forms.Button btnUpdateDueDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardForm));
            panel1 = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            txtTotalFees = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txtTotalPaid = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            txtInstallmentsSummary = new System.Windows.Forms.TextBox();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            panel2 = new System.Windows.Forms.Panel();
            panel3 = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            panel5 = new System.Windows.Forms.Panel();
            panel6 = new System.Windows.Forms.Panel();
            panel7 = new System.Windows.Forms.Panel();
            txtRemaining = new System.Windows.Forms.TextBox();
            panel8 = new System.Windows.Forms.Panel();
            panel9 = new System.Windows.Forms.Panel();
            label7 = new System.Windows.Forms.Label();
            panel10 = new System.Windows.Forms.Panel();
            txtStudentName = new System.Windows.Forms.TextBox();
            panel11 = new System.Windows.Forms.Panel();
            panel12 = new System.Windows.Forms.Panel();
            panel13 = new System.Windows.Forms.Panel();
            txtPhone = new System.Windows.Forms.TextBox();
            txtRegistrationDate = new System.Windows.Forms.TextBox();
            dateTimePickerDueDate = new System.Windows.Forms.DateTimePicker();
            btnUpdateDueDate = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            panel2.SuspendLayout();
            panel5.SuspendLayout();
            panel7.SuspendLayout();
            panel9.SuspendLayout();
            panel10.SuspendLayout();
            panel13.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1100, 94);
            panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(3, 2);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(185, 91);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Adobe Naskh Medium", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(954, 2);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(144, 55);
            label1.TabIndex = 0;
            label1.Text = "لوحة الطالب";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("29LT Riwaya", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(57, 8);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(138, 35);
            label3.TabIndex = 3;
            label3.Text = "إجمالي الرسوم";
            // 
            // txtTotalFees
            // 
            txtTotalFees.BackColor = System.Drawing.Color.White;
            txtTotalFees.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtTotalFees.Font = new System.Drawing.Font("29LT Riwaya", 18F, System.Drawing.FontStyle.Bold);
            txtTotalFees.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            txtTotalFees.Location = new System.Drawing.Point(14, 55);
            txtTotalFees.Name = "txtTotalFees";
            txtTotalFees.ReadOnly = true;
            txtTotalFees.Size = new System.Drawing.Size(219, 43);
            txtTotalFees.TabIndex = 4;
            txtTotalFees.Text = "0.00";
            txtTotalFees.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("29LT Riwaya", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(54, 8);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(149, 35);
            label4.TabIndex = 5;
            label4.Text = "إجمالي المدفوع";
            // 
            // txtTotalPaid
            // 
            txtTotalPaid.BackColor = System.Drawing.Color.White;
            txtTotalPaid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtTotalPaid.Font = new System.Drawing.Font("29LT Riwaya", 18F, System.Drawing.FontStyle.Bold);
            txtTotalPaid.ForeColor = System.Drawing.Color.Green;
            txtTotalPaid.Location = new System.Drawing.Point(15, 48);
            txtTotalPaid.Name = "txtTotalPaid";
            txtTotalPaid.ReadOnly = true;
            txtTotalPaid.Size = new System.Drawing.Size(219, 43);
            txtTotalPaid.TabIndex = 6;
            txtTotalPaid.Text = "0.00";
            txtTotalPaid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("29LT Riwaya", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label5.Location = new System.Drawing.Point(55, 8);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(145, 35);
            label5.TabIndex = 7;
            label5.Text = "الرصيد المتبقي";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("29LT Riwaya", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.Location = new System.Drawing.Point(38, 93);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(169, 25);
            label6.TabIndex = 9;
            label6.Text = "(مدفوعة / جزئية / متبقية)";
            // 
            // txtInstallmentsSummary
            // 
            txtInstallmentsSummary.BackColor = System.Drawing.Color.White;
            txtInstallmentsSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtInstallmentsSummary.Font = new System.Drawing.Font("29LT Riwaya", 18F, System.Drawing.FontStyle.Bold);
            txtInstallmentsSummary.Location = new System.Drawing.Point(11, 50);
            txtInstallmentsSummary.Name = "txtInstallmentsSummary";
            txtInstallmentsSummary.ReadOnly = true;
            txtInstallmentsSummary.Size = new System.Drawing.Size(226, 43);
            txtInstallmentsSummary.TabIndex = 10;
            txtInstallmentsSummary.Text = "0 / 0 / 0";
            txtInstallmentsSummary.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToOrderColumns = true;
            dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridView1.ColumnHeadersHeight = 40;
            dataGridView1.GridColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridView1.Location = new System.Drawing.Point(15, 406);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.Size = new System.Drawing.Size(1070, 305);
            dataGridView1.TabIndex = 11;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(label3);
            panel2.Controls.Add(txtTotalFees);
            panel2.Location = new System.Drawing.Point(838, 194);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(250, 125);
            panel2.TabIndex = 12;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.SystemColors.HotTrack;
            panel3.Location = new System.Drawing.Point(838, 185);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(250, 10);
            panel3.TabIndex = 13;
            // 
            // panel4
            // 
            panel4.BackColor = System.Drawing.SystemColors.HotTrack;
            panel4.Location = new System.Drawing.Point(564, 185);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(250, 10);
            panel4.TabIndex = 15;
            // 
            // panel5
            // 
            panel5.BackColor = System.Drawing.Color.White;
            panel5.Controls.Add(txtTotalPaid);
            panel5.Controls.Add(label4);
            panel5.Location = new System.Drawing.Point(564, 194);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(250, 125);
            panel5.TabIndex = 14;
            // 
            // panel6
            // 
            panel6.BackColor = System.Drawing.SystemColors.HotTrack;
            panel6.Location = new System.Drawing.Point(288, 185);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(250, 10);
            panel6.TabIndex = 17;
            // 
            // panel7
            // 
            panel7.BackColor = System.Drawing.Color.White;
            panel7.Controls.Add(txtRemaining);
            panel7.Controls.Add(label5);
            panel7.Location = new System.Drawing.Point(288, 194);
            panel7.Name = "panel7";
            panel7.Size = new System.Drawing.Size(250, 125);
            panel7.TabIndex = 16;
            // 
            // txtRemaining
            // 
            txtRemaining.BackColor = System.Drawing.Color.White;
            txtRemaining.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtRemaining.Font = new System.Drawing.Font("29LT Riwaya", 18F, System.Drawing.FontStyle.Bold);
            txtRemaining.ForeColor = System.Drawing.Color.Red;
            txtRemaining.Location = new System.Drawing.Point(14, 55);
            txtRemaining.Name = "txtRemaining";
            txtRemaining.ReadOnly = true;
            txtRemaining.Size = new System.Drawing.Size(219, 43);
            txtRemaining.TabIndex = 4;
            txtRemaining.Text = "0.00";
            txtRemaining.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel8
            // 
            panel8.BackColor = System.Drawing.SystemColors.HotTrack;
            panel8.Location = new System.Drawing.Point(12, 185);
            panel8.Name = "panel8";
            panel8.Size = new System.Drawing.Size(250, 10);
            panel8.TabIndex = 19;
            // 
            // panel9
            // 
            panel9.BackColor = System.Drawing.Color.White;
            panel9.Controls.Add(label7);
            panel9.Controls.Add(txtInstallmentsSummary);
            panel9.Controls.Add(label6);
            panel9.Location = new System.Drawing.Point(12, 194);
            panel9.Name = "panel9";
            panel9.Size = new System.Drawing.Size(250, 125);
            panel9.TabIndex = 18;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("29LT Riwaya", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label7.Location = new System.Drawing.Point(81, 8);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(85, 35);
            label7.TabIndex = 7;
            label7.Text = "الأقساط";
            // 
            // panel10
            // 
            panel10.BackColor = System.Drawing.Color.White;
            panel10.Controls.Add(txtStudentName);
            panel10.Location = new System.Drawing.Point(22, 100);
            panel10.Name = "panel10";
            panel10.Size = new System.Drawing.Size(516, 61);
            panel10.TabIndex = 20;
            // 
            // txtStudentName
            // 
            txtStudentName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtStudentName.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtStudentName.Location = new System.Drawing.Point(14, 14);
            txtStudentName.Name = "txtStudentName";
            txtStudentName.Size = new System.Drawing.Size(483, 33);
            txtStudentName.TabIndex = 9;
            txtStudentName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel11
            // 
            panel11.BackColor = System.Drawing.SystemColors.HotTrack;
            panel11.Location = new System.Drawing.Point(13, 100);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(10, 61);
            panel11.TabIndex = 21;
            // 
            // panel12
            // 
            panel12.BackColor = System.Drawing.SystemColors.HotTrack;
            panel12.Location = new System.Drawing.Point(563, 100);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(10, 61);
            panel12.TabIndex = 23;
            // 
            // panel13
            // 
            panel13.BackColor = System.Drawing.Color.White;
            panel13.Controls.Add(txtPhone);
            panel13.Controls.Add(txtRegistrationDate);
            panel13.Location = new System.Drawing.Point(572, 100);
            panel13.Name = "panel13";
            panel13.Size = new System.Drawing.Size(516, 61);
            panel13.TabIndex = 22;
            // 
            // txtPhone
            // 
            txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtPhone.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtPhone.Location = new System.Drawing.Point(289, 14);
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new System.Drawing.Size(219, 33);
            txtPhone.TabIndex = 10;
            txtPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRegistrationDate
            // 
            txtRegistrationDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtRegistrationDate.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtRegistrationDate.Location = new System.Drawing.Point(14, 14);
            txtRegistrationDate.Name = "txtRegistrationDate";
            txtRegistrationDate.Size = new System.Drawing.Size(219, 33);
            txtRegistrationDate.TabIndex = 9;
            txtRegistrationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dateTimePickerDueDate
            // 
            dateTimePickerDueDate.CalendarFont = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dateTimePickerDueDate.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dateTimePickerDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dateTimePickerDueDate.Location = new System.Drawing.Point(288, 347);
            dateTimePickerDueDate.Name = "dateTimePickerDueDate";
            dateTimePickerDueDate.RightToLeftLayout = true;
            dateTimePickerDueDate.Size = new System.Drawing.Size(232, 40);
            dateTimePickerDueDate.TabIndex = 24;
            // 
            // btnUpdateDueDate
            // 
            btnUpdateDueDate.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            btnUpdateDueDate.Cursor = System.Windows.Forms.Cursors.Hand;
            btnUpdateDueDate.Enabled = false;
            btnUpdateDueDate.Font = new System.Drawing.Font("Adobe Naskh Medium", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnUpdateDueDate.Image = Properties.Resources.search;
            btnUpdateDueDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnUpdateDueDate.Location = new System.Drawing.Point(526, 343);
            btnUpdateDueDate.Name = "btnUpdateDueDate";
            btnUpdateDueDate.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            btnUpdateDueDate.Size = new System.Drawing.Size(134, 57);
            btnUpdateDueDate.TabIndex = 25;
            btnUpdateDueDate.Text = "تحديث الاستحقاق";
            btnUpdateDueDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnUpdateDueDate.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("29LT Riwaya", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(13, 349);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(275, 35);
            label2.TabIndex = 26;
            label2.Text = "تاريخ استحقاق القسط المحدد";
            // 
            // DashboardForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(11F, 28F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 724);
            Controls.Add(label2);
            Controls.Add(btnUpdateDueDate);
            Controls.Add(dateTimePickerDueDate);
            Controls.Add(panel12);
            Controls.Add(panel13);
            Controls.Add(panel11);
            Controls.Add(panel10);
            Controls.Add(panel8);
            Controls.Add(panel9);
            Controls.Add(panel6);
            Controls.Add(panel7);
            Controls.Add(panel4);
            Controls.Add(panel5);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(dataGridView1);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "DashboardForm";
            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Dashboard الطلاب";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            panel10.ResumeLayout(false);
            panel10.PerformLayout();
            panel13.ResumeLayout(false);
            panel13.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
