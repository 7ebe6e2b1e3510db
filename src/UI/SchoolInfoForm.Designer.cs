namespace Tornevex.UI
{
    partial class SchoolInfoForm
    {
        private System.ComponentModel.IContainer? components = null;

        private Panel panelHeader = null!;
        private Label lblHeaderTitle = null!;

        private Panel panelBody = null!;
        private TextBox txtAddress = null!;
        private Label lblAddress = null!;
        private TextBox txtEmail = null!;
        private Label lblEmail = null!;
        private TextBox txtMobileNumber = null!;
        private Label lblMobileNumber = null!;
        private TextBox txtPhoneNumber = null!;
        private Label lblPhoneNumber = null!;
        private TextBox txtSchoolName = null!;
        private Label lblSchoolName = null!;

        private Button btnSave = null!;
        private Button btnClose = null!;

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
            panelHeader = new Panel();
            lblHeaderTitle = new Label();
            panelBody = new Panel();
            txtAddress = new TextBox();
            lblAddress = new Label();
            txtEmail = new TextBox();
            lblEmail = new Label();
            txtMobileNumber = new TextBox();
            lblMobileNumber = new Label();
            txtPhoneNumber = new TextBox();
            lblPhoneNumber = new Label();
            txtSchoolName = new TextBox();
            lblSchoolName = new Label();
            btnSave = new Button();
            btnClose = new Button();
            panelHeader.SuspendLayout();
            panelBody.SuspendLayout();
            SuspendLayout();

            panelHeader.BackColor = Color.FromArgb(214, 229, 250);
            panelHeader.Controls.Add(lblHeaderTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Padding = new Padding(24, 18, 24, 18);
            panelHeader.Size = new Size(784, 90);
            panelHeader.TabIndex = 0;

            lblHeaderTitle.Font = new Font("Adobe Naskh Medium", 24F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHeaderTitle.ForeColor = Color.FromArgb(30, 64, 175);
            lblHeaderTitle.Location = new Point(481, 16);
            lblHeaderTitle.Name = "lblHeaderTitle";
            lblHeaderTitle.Size = new Size(298, 55);
            lblHeaderTitle.TabIndex = 0;
            lblHeaderTitle.Text = "بيانات المؤسسة";

            panelBody.BackColor = Color.White;
            panelBody.Controls.Add(txtAddress);
            panelBody.Controls.Add(lblAddress);
            panelBody.Controls.Add(txtEmail);
            panelBody.Controls.Add(lblEmail);
            panelBody.Controls.Add(txtMobileNumber);
            panelBody.Controls.Add(lblMobileNumber);
            panelBody.Controls.Add(txtPhoneNumber);
            panelBody.Controls.Add(lblPhoneNumber);
            panelBody.Controls.Add(txtSchoolName);
            panelBody.Controls.Add(lblSchoolName);
            panelBody.Controls.Add(btnSave);
            panelBody.Controls.Add(btnClose);
            panelBody.Location = new Point(24, 108);
            panelBody.Name = "panelBody";
            panelBody.Size = new Size(736, 441);
            panelBody.TabIndex = 1;

            txtAddress.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAddress.Location = new Point(24, 273);
            txtAddress.Multiline = true;
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new Size(688, 88);
            txtAddress.TabIndex = 9;

            lblAddress.Font = new Font("29LT Riwaya", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAddress.Location = new Point(610, 232);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new Size(102, 38);
            lblAddress.TabIndex = 8;
            lblAddress.Text = "العنوان";

            txtEmail.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtEmail.Location = new Point(24, 177);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(326, 40);
            txtEmail.TabIndex = 7;

            lblEmail.Font = new Font("29LT Riwaya", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblEmail.Location = new Point(181, 136);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new Size(169, 38);
            lblEmail.TabIndex = 6;
            lblEmail.Text = "البريد الإلكتروني";

            txtMobileNumber.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtMobileNumber.Location = new Point(386, 177);
            txtMobileNumber.Name = "txtMobileNumber";
            txtMobileNumber.Size = new Size(326, 40);
            txtMobileNumber.TabIndex = 5;

            lblMobileNumber.Font = new Font("29LT Riwaya", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMobileNumber.Location = new Point(571, 136);
            lblMobileNumber.Name = "lblMobileNumber";
            lblMobileNumber.Size = new Size(141, 38);
            lblMobileNumber.TabIndex = 4;
            lblMobileNumber.Text = "الجوال";

            txtPhoneNumber.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPhoneNumber.Location = new Point(24, 81);
            txtPhoneNumber.Name = "txtPhoneNumber";
            txtPhoneNumber.Size = new Size(326, 40);
            txtPhoneNumber.TabIndex = 3;

            lblPhoneNumber.Font = new Font("29LT Riwaya", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPhoneNumber.Location = new Point(181, 40);
            lblPhoneNumber.Name = "lblPhoneNumber";
            lblPhoneNumber.Size = new Size(169, 38);
            lblPhoneNumber.TabIndex = 2;
            lblPhoneNumber.Text = "الهاتف";

            txtSchoolName.Font = new Font("29LT Riwaya", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtSchoolName.Location = new Point(386, 81);
            txtSchoolName.Name = "txtSchoolName";
            txtSchoolName.Size = new Size(326, 40);
            txtSchoolName.TabIndex = 1;

            lblSchoolName.Font = new Font("29LT Riwaya", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSchoolName.Location = new Point(596, 40);
            lblSchoolName.Name = "lblSchoolName";
            lblSchoolName.Size = new Size(116, 38);
            lblSchoolName.TabIndex = 0;
            lblSchoolName.Text = "الاسم";

            btnSave.BackColor = Color.MintCream;
            btnSave.Cursor = Cursors.Hand;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.Font = new Font("Adobe Naskh Medium", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSave.Location = new Point(571, 371);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(141, 56);
            btnSave.TabIndex = 10;
            btnSave.Text = "حفظ";
            btnSave.UseVisualStyleBackColor = false;

            btnClose.BackColor = Color.Gainsboro;
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.Font = new Font("Adobe Naskh Medium", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnClose.Location = new Point(424, 371);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(141, 56);
            btnClose.TabIndex = 11;
            btnClose.Text = "إغلاق";
            btnClose.UseVisualStyleBackColor = false;

            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 245, 252);
            ClientSize = new Size(784, 561);
            Controls.Add(panelBody);
            Controls.Add(panelHeader);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SchoolInfoForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "بيانات المدرسة";
            panelHeader.ResumeLayout(false);
            panelBody.ResumeLayout(false);
            panelBody.PerformLayout();
            ResumeLayout(false);
        }
    }
}
