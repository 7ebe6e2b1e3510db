namespace Tornevex.UI
{
    partial class UsersManagementForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsersManagementForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel2 = new Panel();
            label2 = new Label();
            txtUsername = new TextBox();
            label3 = new Label();
            txtPassword = new TextBox();
            label4 = new Label();
            cbRole = new ComboBox();
            chkCanAccessReports = new CheckBox();
            chkCanAccessPayments = new CheckBox();
            chkCanAccessExpenses = new CheckBox();
            chkCanEditStudentData = new CheckBox();
            chkCanAddStudentData = new CheckBox();
            btnSubmit = new Button();
            btnDelete = new Button();
            btnChangePassword = new Button();
            btnToggleActive = new Button();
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
            label1.Location = new Point(808, 1);
            label1.Name = "label1";
            label1.Size = new Size(352, 55);
            label1.TabIndex = 0;
            label1.Text = "إدارة المستخدمين";
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.ControlLightLight;
            panel2.BackgroundImageLayout = ImageLayout.Stretch;
            panel2.Controls.Add(btnToggleActive);
            panel2.Controls.Add(btnChangePassword);
            panel2.Controls.Add(btnDelete);
            panel2.Controls.Add(btnSubmit);
            panel2.Controls.Add(chkCanAddStudentData);
            panel2.Controls.Add(chkCanEditStudentData);
            panel2.Controls.Add(chkCanAccessExpenses);
            panel2.Controls.Add(chkCanAccessPayments);
            panel2.Controls.Add(chkCanAccessReports);
            panel2.Controls.Add(cbRole);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(txtPassword);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(txtUsername);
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
            label2.Location = new Point(230, 8);
            label2.Name = "label2";
            label2.TabIndex = 0;
            label2.Text = "اسم المستخدم";
            // 
            // txtUsername
            // 
            txtUsername.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtUsername.Location = new Point(17, 46);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new Size(366, 40);
            txtUsername.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(250, 90);
            label3.Name = "label3";
            label3.TabIndex = 2;
            label3.Text = "كلمة المرور";
            // 
            // txtPassword
            // 
            txtPassword.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPassword.Location = new Point(17, 128);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(366, 40);
            txtPassword.TabIndex = 3;
            txtPassword.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("29LT Riwaya", 16.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(300, 172);
            label4.Name = "label4";
            label4.TabIndex = 4;
            label4.Text = "الدور";
            // 
            // cbRole
            // 
            cbRole.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbRole.Location = new Point(17, 210);
            cbRole.Name = "cbRole";
            cbRole.Size = new Size(366, 40);
            cbRole.TabIndex = 5;
            cbRole.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // chkCanAccessReports
            // 
            chkCanAccessReports.AutoSize = true;
            chkCanAccessReports.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkCanAccessReports.Location = new Point(200, 258);
            chkCanAccessReports.Name = "chkCanAccessReports";
            chkCanAccessReports.TabIndex = 6;
            chkCanAccessReports.Text = "التقارير";
            chkCanAccessReports.UseVisualStyleBackColor = true;
            // 
            // chkCanAccessPayments
            // 
            chkCanAccessPayments.AutoSize = true;
            chkCanAccessPayments.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkCanAccessPayments.Location = new Point(17, 258);
            chkCanAccessPayments.Name = "chkCanAccessPayments";
            chkCanAccessPayments.TabIndex = 7;
            chkCanAccessPayments.Text = "المدفوعات";
            chkCanAccessPayments.UseVisualStyleBackColor = true;
            // 
            // chkCanAccessExpenses
            // 
            chkCanAccessExpenses.AutoSize = true;
            chkCanAccessExpenses.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkCanAccessExpenses.Location = new Point(200, 300);
            chkCanAccessExpenses.Name = "chkCanAccessExpenses";
            chkCanAccessExpenses.TabIndex = 8;
            chkCanAccessExpenses.Text = "المصروفات";
            chkCanAccessExpenses.UseVisualStyleBackColor = true;
            // 
            // chkCanEditStudentData
            // 
            chkCanEditStudentData.AutoSize = true;
            chkCanEditStudentData.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkCanEditStudentData.Location = new Point(17, 300);
            chkCanEditStudentData.Name = "chkCanEditStudentData";
            chkCanEditStudentData.TabIndex = 9;
            chkCanEditStudentData.Text = "تعديل الطلاب";
            chkCanEditStudentData.UseVisualStyleBackColor = true;
            // 
            // chkCanAddStudentData
            // 
            chkCanAddStudentData.AutoSize = true;
            chkCanAddStudentData.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkCanAddStudentData.Location = new Point(200, 342);
            chkCanAddStudentData.Name = "chkCanAddStudentData";
            chkCanAddStudentData.TabIndex = 10;
            chkCanAddStudentData.Text = "إضافة الطلاب";
            chkCanAddStudentData.UseVisualStyleBackColor = true;
            // 
            // btnSubmit
            // 
            btnSubmit.BackColor = Color.MintCream;
            btnSubmit.Cursor = Cursors.Hand;
            btnSubmit.Font = new Font("Adobe Naskh Medium", 19.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSubmit.Image = Properties.Resources.save;
            btnSubmit.ImageAlign = ContentAlignment.MiddleLeft;
            btnSubmit.Location = new Point(242, 400);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Padding = new Padding(0, 0, 5, 0);
            btnSubmit.Size = new Size(141, 66);
            btnSubmit.TabIndex = 11;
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
            btnDelete.Location = new Point(17, 400);
            btnDelete.Name = "btnDelete";
            btnDelete.Padding = new Padding(0, 0, 5, 0);
            btnDelete.Size = new Size(141, 66);
            btnDelete.TabIndex = 12;
            btnDelete.Text = "حــــذف";
            btnDelete.TextAlign = ContentAlignment.MiddleRight;
            btnDelete.UseVisualStyleBackColor = false;
            // 
            // btnChangePassword
            // 
            btnChangePassword.BackColor = Color.AliceBlue;
            btnChangePassword.Cursor = Cursors.Hand;
            btnChangePassword.Font = new Font("Adobe Naskh Medium", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnChangePassword.Location = new Point(17, 480);
            btnChangePassword.Name = "btnChangePassword";
            btnChangePassword.Padding = new Padding(0, 0, 5, 0);
            btnChangePassword.Size = new Size(366, 56);
            btnChangePassword.TabIndex = 13;
            btnChangePassword.Text = "تغيير كلمة المرور";
            btnChangePassword.UseVisualStyleBackColor = false;
            // 
            // btnToggleActive
            // 
            btnToggleActive.BackColor = Color.AliceBlue;
            btnToggleActive.Cursor = Cursors.Hand;
            btnToggleActive.Font = new Font("Adobe Naskh Medium", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnToggleActive.Location = new Point(17, 548);
            btnToggleActive.Name = "btnToggleActive";
            btnToggleActive.Padding = new Padding(0, 0, 5, 0);
            btnToggleActive.Size = new Size(366, 56);
            btnToggleActive.TabIndex = 14;
            btnToggleActive.Text = "تفعيل / تعطيل المستخدم";
            btnToggleActive.UseVisualStyleBackColor = false;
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
            // UsersManagementForm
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
            Name = "UsersManagementForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "المستخدمون";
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
        private TextBox txtUsername;
        private Label label3;
        private TextBox txtPassword;
        private Label label4;
        private ComboBox cbRole;
        private CheckBox chkCanAccessReports;
        private CheckBox chkCanAccessPayments;
        private CheckBox chkCanAccessExpenses;
        private CheckBox chkCanEditStudentData;
        private CheckBox chkCanAddStudentData;
        private Button btnSubmit;
        private Button btnDelete;
        private Button btnChangePassword;
        private Button btnToggleActive;
        private Panel panel3;
        private DataGridView dataGridView1;
    }
}
