using System.ComponentModel;
using System.Windows.Forms;

namespace Tornevex.UI;

partial class StudentsForm
{
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.DateTimePicker dateTimePickerFirstInstallment;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.DateTimePicker dateTimePicker1;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox cbAcademicYear;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ComboBox cbClass;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnSubmit;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtPhone;
    private System.Windows.Forms.Label txtFees;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.TextBox txtSearch;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.TextBox txtDiscount;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox txtClassFees;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.ComboBox cbSection;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Button btnAddAcademicYear;
    private ComboBox cbInstallmentInterval;
    private Label labelInstallmentInterval;

    private IContainer? components = null;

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
        var resources = new ComponentResourceManager(typeof(StudentsForm));
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        cbInstallmentInterval = new ComboBox();
        labelInstallmentInterval = new Label();
        panel1 = new Panel();
        pictureBox1 = new PictureBox();
        label1 = new Label();
        panel2 = new Panel();
        btnAddAcademicYear = new Button();
        txtDiscount = new TextBox();
        cbSection = new ComboBox();
        label9 = new Label();
        label8 = new Label();
        txtClassFees = new TextBox();
        label7 = new Label();
        dateTimePickerFirstInstallment = new DateTimePicker();
        label5 = new Label();
        dateTimePicker1 = new DateTimePicker();
        label4 = new Label();
        cbAcademicYear = new ComboBox();
        label6 = new Label();
        cbClass = new ComboBox();
        btnDelete = new Button();
        btnSubmit = new Button();
        label3 = new Label();
        txtPhone = new TextBox();
        txtFees = new Label();
        txtName = new TextBox();
        label2 = new Label();
        dataGridView1 = new DataGridView();
        panel3 = new Panel();
        txtSearch = new TextBox();
        panel1.SuspendLayout();
        ((ISupportInitialize)pictureBox1).BeginInit();
        panel2.SuspendLayout();
        ((ISupportInitialize)dataGridView1).BeginInit();
        SuspendLayout();
        // 
        // cbInstallmentInterval
        // 
        cbInstallmentInterval.DropDownStyle = ComboBoxStyle.DropDownList;
        cbInstallmentInterval.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        cbInstallmentInterval.FormattingEnabled = true;
        cbInstallmentInterval.Items.AddRange(new object[] { "شهر واحد", "كل شهرين", "كل 3 أشهر", "كل 4 أشهر", "كل 5 أشهر", "كل 6 أشهر" });
        cbInstallmentInterval.Location = new System.Drawing.Point(10, 522);
        cbInstallmentInterval.Name = "cbInstallmentInterval";
        cbInstallmentInterval.Size = new System.Drawing.Size(329, 40);
        cbInstallmentInterval.TabIndex = 22;
        // 
        // labelInstallmentInterval
        // 
        labelInstallmentInterval.AutoSize = true;
        labelInstallmentInterval.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        labelInstallmentInterval.Location = new System.Drawing.Point(180, 487);
        labelInstallmentInterval.Name = "labelInstallmentInterval";
        labelInstallmentInterval.Size = new System.Drawing.Size(159, 32);
        labelInstallmentInterval.TabIndex = 23;
        labelInstallmentInterval.Text = "الفترة بين الأقساط";
        // 
        // panel1
        // 
        panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
        panel1.Controls.Add(pictureBox1);
        panel1.Controls.Add(label1);
        panel1.Dock = DockStyle.Top;
        panel1.Location = new System.Drawing.Point(0, 0);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(1330, 94);
        panel1.TabIndex = 3;
        // 
        // pictureBox1
        // 
        pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
        pictureBox1.Location = new System.Drawing.Point(3, 2);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new System.Drawing.Size(185, 91);
        pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
        pictureBox1.TabIndex = 2;
        pictureBox1.TabStop = false;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new System.Drawing.Font("Adobe Naskh Medium", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        label1.Location = new System.Drawing.Point(1138, 2);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(188, 64);
        label1.TabIndex = 0;
        label1.Text = "بيانات الطلاب";
        // 
        // panel2
        // 
        panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
        panel2.BackgroundImageLayout = ImageLayout.Zoom;
        panel2.Controls.Add(cbInstallmentInterval);
        panel2.Controls.Add(labelInstallmentInterval);
        panel2.Controls.Add(btnAddAcademicYear);
        panel2.Controls.Add(txtDiscount);
        panel2.Controls.Add(cbSection);
        panel2.Controls.Add(label9);
        panel2.Controls.Add(label8);
        panel2.Controls.Add(txtClassFees);
        panel2.Controls.Add(label7);
        panel2.Controls.Add(dateTimePickerFirstInstallment);
        panel2.Controls.Add(label5);
        panel2.Controls.Add(dateTimePicker1);
        panel2.Controls.Add(label4);
        panel2.Controls.Add(cbAcademicYear);
        panel2.Controls.Add(label6);
        panel2.Controls.Add(cbClass);
        panel2.Controls.Add(btnDelete);
        panel2.Controls.Add(btnSubmit);
        panel2.Controls.Add(label3);
        panel2.Controls.Add(txtPhone);
        panel2.Controls.Add(txtFees);
        panel2.Controls.Add(txtName);
        panel2.Controls.Add(label2);
        panel2.Font = new System.Drawing.Font("Amiri", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        panel2.Location = new System.Drawing.Point(3, 109);
        panel2.Name = "panel2";
        panel2.Size = new System.Drawing.Size(350, 854);
        panel2.TabIndex = 5;
        // 
        // btnAddAcademicYear
        // 
        btnAddAcademicYear.Cursor = Cursors.Hand;
        btnAddAcademicYear.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
        btnAddAcademicYear.FlatStyle = FlatStyle.Flat;
        btnAddAcademicYear.Image = Tornevex.Properties.Resources.square_plus;
        btnAddAcademicYear.Location = new System.Drawing.Point(10, 320);
        btnAddAcademicYear.Name = "btnAddAcademicYear";
        btnAddAcademicYear.Size = new System.Drawing.Size(53, 48);
        btnAddAcademicYear.TabIndex = 21;
        btnAddAcademicYear.UseVisualStyleBackColor = true;
        btnAddAcademicYear.Click += btnAddAcademicYear_Click;
        // 
        // txtDiscount
        // 
        txtDiscount.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        txtDiscount.Location = new System.Drawing.Point(7, 425);
        txtDiscount.Name = "txtDiscount";
        txtDiscount.Size = new System.Drawing.Size(163, 40);
        txtDiscount.TabIndex = 5;
        txtDiscount.TextAlign = HorizontalAlignment.Center;
        // 
        // cbSection
        // 
        cbSection.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        cbSection.FormattingEnabled = true;
        cbSection.Location = new System.Drawing.Point(176, 229);
        cbSection.Name = "cbSection";
        cbSection.Size = new System.Drawing.Size(163, 40);
        cbSection.TabIndex = 3;
        // 
        // label9
        // 
        label9.AutoSize = true;
        label9.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        label9.Location = new System.Drawing.Point(280, 194);
        label9.Name = "label9";
        label9.Size = new System.Drawing.Size(61, 32);
        label9.TabIndex = 20;
        label9.Text = "القسم";
        // 
        // label8
        // 
        label8.AutoSize = true;
        label8.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        label8.Location = new System.Drawing.Point(37, 390);
        label8.Name = "label8";
        label8.Size = new System.Drawing.Size(130, 32);
        label8.TabIndex = 17;
        label8.Text = "قيمة التخفيض";
        // 
        // txtClassFees
        // 
        txtClassFees.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        txtClassFees.Location = new System.Drawing.Point(176, 425);
        txtClassFees.Name = "txtClassFees";
        txtClassFees.ReadOnly = true;
        txtClassFees.Size = new System.Drawing.Size(163, 40);
        txtClassFees.TabIndex = 16;
        txtClassFees.TextAlign = HorizontalAlignment.Center;
        // 
        // label7
        // 
        label7.AutoSize = true;
        label7.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        label7.Location = new System.Drawing.Point(275, 390);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(66, 32);
        label7.TabIndex = 15;
        label7.Text = "الرسوم";
        // 
        // dateTimePickerFirstInstallment
        // 
        dateTimePickerFirstInstallment.CalendarFont = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dateTimePickerFirstInstallment.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dateTimePickerFirstInstallment.Format = DateTimePickerFormat.Short;
        dateTimePickerFirstInstallment.Location = new System.Drawing.Point(10, 618);
        dateTimePickerFirstInstallment.Name = "dateTimePickerFirstInstallment";
        dateTimePickerFirstInstallment.RightToLeftLayout = true;
        dateTimePickerFirstInstallment.Size = new System.Drawing.Size(329, 40);
        dateTimePickerFirstInstallment.TabIndex = 8;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        label5.Location = new System.Drawing.Point(177, 583);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(164, 32);
        label5.TabIndex = 11;
        label5.Text = "استحقاق أول قسط";
        // 
        // dateTimePicker1
        // 
        dateTimePicker1.CalendarFont = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dateTimePicker1.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dateTimePicker1.Format = DateTimePickerFormat.Short;
        dateTimePicker1.Location = new System.Drawing.Point(12, 721);
        dateTimePicker1.Name = "dateTimePicker1";
        dateTimePicker1.RightToLeftLayout = true;
        dateTimePicker1.Size = new System.Drawing.Size(329, 40);
        dateTimePicker1.TabIndex = 7;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        label4.Location = new System.Drawing.Point(210, 686);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(133, 32);
        label4.TabIndex = 9;
        label4.Text = "تاريخ التسجيل";
        // 
        // cbAcademicYear
        // 
        cbAcademicYear.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        cbAcademicYear.FormattingEnabled = true;
        cbAcademicYear.Location = new System.Drawing.Point(65, 324);
        cbAcademicYear.Name = "cbAcademicYear";
        cbAcademicYear.Size = new System.Drawing.Size(274, 40);
        cbAcademicYear.TabIndex = 6;
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        label6.Location = new System.Drawing.Point(215, 289);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(126, 32);
        label6.TabIndex = 13;
        label6.Text = "السنة الدراسية";
        // 
        // cbClass
        // 
        cbClass.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        cbClass.FormattingEnabled = true;
        cbClass.Location = new System.Drawing.Point(7, 229);
        cbClass.Name = "cbClass";
        cbClass.Size = new System.Drawing.Size(160, 40);
        cbClass.TabIndex = 4;
        // 
        // btnDelete
        // 
        btnDelete.BackColor = System.Drawing.Color.LavenderBlush;
        btnDelete.Cursor = Cursors.Hand;
        btnDelete.Font = new System.Drawing.Font("Adobe Naskh Medium", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        btnDelete.Image = Tornevex.Properties.Resources.trash;
        btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnDelete.Location = new System.Drawing.Point(26, 778);
        btnDelete.Name = "btnDelete";
        btnDelete.Padding = new Padding(0, 0, 5, 0);
        btnDelete.Size = new System.Drawing.Size(141, 66);
        btnDelete.TabIndex = 10;
        btnDelete.Text = "حــــذف";
        btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnDelete.UseVisualStyleBackColor = false;
        // 
        // btnSubmit
        // 
        btnSubmit.BackColor = System.Drawing.Color.MintCream;
        btnSubmit.Cursor = Cursors.Hand;
        btnSubmit.Font = new System.Drawing.Font("Adobe Naskh Medium", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        btnSubmit.Image = Tornevex.Properties.Resources.save;
        btnSubmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnSubmit.Location = new System.Drawing.Point(186, 778);
        btnSubmit.Name = "btnSubmit";
        btnSubmit.Padding = new Padding(0, 0, 5, 0);
        btnSubmit.Size = new System.Drawing.Size(141, 66);
        btnSubmit.TabIndex = 9;
        btnSubmit.Text = "حفـــظ";
        btnSubmit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnSubmit.UseVisualStyleBackColor = false;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        label3.Location = new System.Drawing.Point(37, 194);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(130, 32);
        label3.TabIndex = 4;
        label3.Text = "الصف الدراسي";
        // 
        // txtPhone
        // 
        txtPhone.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        txtPhone.Location = new System.Drawing.Point(10, 135);
        txtPhone.Name = "txtPhone";
        txtPhone.Size = new System.Drawing.Size(329, 40);
        txtPhone.TabIndex = 2;
        // 
        // txtFees
        // 
        txtFees.AutoSize = true;
        txtFees.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        txtFees.Location = new System.Drawing.Point(241, 100);
        txtFees.Name = "txtFees";
        txtFees.Size = new System.Drawing.Size(100, 32);
        txtFees.TabIndex = 2;
        txtFees.Text = "رقم الهاتف";
        // 
        // txtName
        // 
        txtName.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        txtName.Location = new System.Drawing.Point(10, 43);
        txtName.Name = "txtName";
        txtName.Size = new System.Drawing.Size(329, 40);
        txtName.TabIndex = 1;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Font = new System.Drawing.Font("29LT Riwaya", 13.8F);
        label2.Location = new System.Drawing.Point(236, 8);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(105, 32);
        label2.TabIndex = 0;
        label2.Text = "اسم الطالب";
        // 
        // dataGridView1
        // 
        dataGridView1.AllowUserToAddRows = false;
        dataGridView1.AllowUserToDeleteRows = false;
        dataGridView1.AllowUserToOrderColumns = true;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("29LT Riwaya", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
        dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLightLight;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
        dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
        dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridView1.GridColor = System.Drawing.SystemColors.InactiveBorder;
        dataGridView1.Location = new System.Drawing.Point(359, 159);
        dataGridView1.Name = "dataGridView1";
        dataGridView1.ReadOnly = true;
        dataGridView1.RowHeadersWidth = 51;
        dataGridView1.RowTemplate.Height = 33;
        dataGridView1.Size = new System.Drawing.Size(968, 804);
        dataGridView1.TabIndex = 6;
        // 
        // panel3
        // 
        panel3.BackColor = System.Drawing.SystemColors.HotTrack;
        panel3.Location = new System.Drawing.Point(3, 100);
        panel3.Name = "panel3";
        panel3.Size = new System.Drawing.Size(350, 10);
        panel3.TabIndex = 4;
        // 
        // txtSearch
        // 
        txtSearch.Font = new System.Drawing.Font("29LT Riwaya", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        txtSearch.Location = new System.Drawing.Point(362, 109);
        txtSearch.Name = "txtSearch";
        txtSearch.AccessibleDescription = "أدخل اسم الطالب أو رقم الهاتف للبحث";
        txtSearch.Size = new System.Drawing.Size(557, 45);
        txtSearch.TabIndex = 7;
        // 
        // StudentsForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(11F, 28F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1330, 967);
        Controls.Add(txtSearch);
        Controls.Add(panel1);
        Controls.Add(panel2);
        Controls.Add(dataGridView1);
        Controls.Add(panel3);
        Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        KeyPreview = true;
        Margin = new Padding(4);
        Name = "StudentsForm";
        RightToLeft = RightToLeft.Yes;
        RightToLeftLayout = true;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "بيانات الطلاب";
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        ((ISupportInitialize)pictureBox1).EndInit();
        panel2.ResumeLayout(false);
        panel2.PerformLayout();
        ((ISupportInitialize)dataGridView1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
