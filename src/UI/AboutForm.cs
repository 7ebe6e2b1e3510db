/*
 * Builds a fixed-size, right-to-left about dialog in InitializeComponent, then wires the close
 * button and two link labels in the constructor. Both links go through OpenLink, which hands a web
 * address or mailto address to the shell and shows the exception message in a warning box on
 * failure.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Tornevex.UI
{
    public class AboutForm : Form
    {
        private const string WebsiteUrl = "https://vendor.example";
        private const string ContactEmail = "contact@vendor.example";

        private Panel panelHeader;
        private Label lblHeaderTitle;
        private PictureBox pictureBoxLogo;
        private Panel panelCompany;
        private Label lblCompanyValue;
        private Panel panelOverview;
        private Label lblOverviewValue;
        private Label lblOverviewTitle;
        private Panel panelContact;
        private Label lblContactTitle;
        private Button btnClose;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private LinkLabel linkLabelEmail;
        private LinkLabel linkLabel1;
        private Label label1;
        private IContainer components = null;

        public AboutForm()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent because these controls are null
            // until it creates them.
            btnClose.Click += (_, _) => Close();
            linkLabel1.LinkClicked += (_, _) => OpenLink(WebsiteUrl);
            linkLabelEmail.LinkClicked += (_, _) => OpenLink($"mailto:{ContactEmail}");
        }

        private void OpenLink(string target)
        {
            try
            {
                // UseShellExecute lets the system's default handler open a URL or mailto target
                // instead of running it as an executable.
                Process.Start(new ProcessStartInfo
                {
                    FileName = target,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show($"تعذر فتح الرابط.\n{ex.Message}", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this check skips it and only the
            // base form disposes controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
            panelHeader = new Panel();
            lblHeaderTitle = new Label();
            pictureBoxLogo = new PictureBox();
            panelCompany = new Panel();
            lblCompanyValue = new Label();
            panelOverview = new Panel();
            lblOverviewValue = new Label();
            lblOverviewTitle = new Label();
            panelContact = new Panel();
            linkLabel1 = new LinkLabel();
            linkLabelEmail = new LinkLabel();
            pictureBox2 = new PictureBox();
            pictureBox1 = new PictureBox();
            lblContactTitle = new Label();
            btnClose = new Button();
            label1 = new Label();
            panelHeader.SuspendLayout();
            ((ISupportInitialize)pictureBoxLogo).BeginInit();
            panelCompany.SuspendLayout();
            panelOverview.SuspendLayout();
            panelContact.SuspendLayout();
            ((ISupportInitialize)pictureBox2).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(214, 229, 250);
            panelHeader.Controls.Add(lblHeaderTitle);
            panelHeader.Controls.Add(pictureBoxLogo);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Padding = new Padding(24, 20, 24, 20);
            panelHeader.Size = new Size(784, 126);
            panelHeader.TabIndex = 0;
            // 
            // lblHeaderTitle
            // 
            lblHeaderTitle.Font = new Font("Adobe Naskh Medium", 28.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHeaderTitle.ForeColor = Color.FromArgb(30, 64, 175);
            lblHeaderTitle.Location = new Point(315, 29);
            lblHeaderTitle.Name = "lblHeaderTitle";
            lblHeaderTitle.Size = new Size(441, 77);
            lblHeaderTitle.TabIndex = 1;
            lblHeaderTitle.Text = "حول نظام قِسط";
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.Image = (Image)resources.GetObject("pictureBoxLogo.Image");
            pictureBoxLogo.Location = new Point(5, 5);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(170, 118);
            pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxLogo.TabIndex = 0;
            pictureBoxLogo.TabStop = false;
            // 
            // panelCompany
            // 
            panelCompany.BackColor = Color.White;
            panelCompany.Controls.Add(lblCompanyValue);
            panelCompany.Location = new Point(24, 135);
            panelCompany.Name = "panelCompany";
            panelCompany.Padding = new Padding(18, 16, 18, 16);
            panelCompany.Size = new Size(736, 95);
            panelCompany.TabIndex = 1;
            // 
            // lblCompanyValue
            // 
            lblCompanyValue.Font = new Font("Adobe Naskh Medium", 24F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCompanyValue.ForeColor = Color.FromArgb(31, 41, 55);
            lblCompanyValue.Location = new Point(21, 17);
            lblCompanyValue.Name = "lblCompanyValue";
            lblCompanyValue.Size = new Size(698, 70);
            lblCompanyValue.TabIndex = 1;
            lblCompanyValue.Text = "شركة المثال للبرمجيات";
            // 
            // panelOverview
            // 
            panelOverview.BackColor = Color.White;
            panelOverview.Controls.Add(lblOverviewValue);
            panelOverview.Controls.Add(lblOverviewTitle);
            panelOverview.Location = new Point(24, 246);
            panelOverview.Name = "panelOverview";
            panelOverview.Padding = new Padding(18, 16, 18, 16);
            panelOverview.Size = new Size(736, 127);
            panelOverview.TabIndex = 2;
            // 
            // lblOverviewValue
            // 
            lblOverviewValue.Font = new Font("29LT Riwaya", 13F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblOverviewValue.ForeColor = Color.FromArgb(55, 65, 81);
            lblOverviewValue.Location = new Point(19, 44);
            lblOverviewValue.Name = "lblOverviewValue";
            lblOverviewValue.Size = new Size(698, 66);
            lblOverviewValue.TabIndex = 1;
            lblOverviewValue.Text = "نظام قِسط مخصص لإدارة بيانات الطلاب، تنظيم الرسوم الدراسية، جدولة الأقساط، متابعة المدفوعات، وإصدار التقارير بطريقة مبسطة وسريعة.";
            // 
            // lblOverviewTitle
            // 
            lblOverviewTitle.Font = new Font("Adobe Naskh Medium", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblOverviewTitle.ForeColor = Color.FromArgb(8, 145, 178);
            lblOverviewTitle.Location = new Point(486, 6);
            lblOverviewTitle.Name = "lblOverviewTitle";
            lblOverviewTitle.Size = new Size(231, 38);
            lblOverviewTitle.TabIndex = 0;
            lblOverviewTitle.Text = "نبذة تعريفية عن النظام";
            // 
            // panelContact
            // 
            panelContact.BackColor = Color.White;
            panelContact.Controls.Add(label1);
            panelContact.Controls.Add(linkLabel1);
            panelContact.Controls.Add(linkLabelEmail);
            panelContact.Controls.Add(pictureBox2);
            panelContact.Controls.Add(pictureBox1);
            panelContact.Controls.Add(lblContactTitle);
            panelContact.Location = new Point(24, 389);
            panelContact.Name = "panelContact";
            panelContact.Padding = new Padding(18, 16, 18, 16);
            panelContact.Size = new Size(736, 118);
            panelContact.TabIndex = 3;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Font = new Font("Adobe Naskh Medium", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            linkLabel1.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLabel1.Location = new Point(585, 71);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.RightToLeft = RightToLeft.No;
            linkLabel1.Size = new Size(147, 45);
            linkLabel1.TabIndex = 7;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "vendor.example";
            // 
            // linkLabelEmail
            // 
            linkLabelEmail.AutoSize = true;
            linkLabelEmail.Font = new Font("Adobe Naskh Medium", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            linkLabelEmail.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLabelEmail.Location = new Point(53, 53);
            linkLabelEmail.Name = "linkLabelEmail";
            linkLabelEmail.RightToLeft = RightToLeft.No;
            linkLabelEmail.Size = new Size(228, 45);
            linkLabelEmail.TabIndex = 6;
            linkLabelEmail.TabStop = true;
            linkLabelEmail.Text = ContactEmail;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.at;
            pictureBox2.Location = new Point(21, 57);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(32, 32);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 5;
            pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.whatsapp;
            pictureBox1.Location = new Point(21, 19);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(32, 32);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
            // 
            // lblContactTitle
            // 
            lblContactTitle.Font = new Font("Adobe Naskh Medium", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblContactTitle.ForeColor = Color.FromArgb(22, 163, 74);
            lblContactTitle.Location = new Point(53, 13);
            lblContactTitle.Name = "lblContactTitle";
            lblContactTitle.RightToLeft = RightToLeft.No;
            lblContactTitle.Size = new Size(269, 40);
            lblContactTitle.TabIndex = 0;
            lblContactTitle.Text = "0910000000 - 0920000000";
            lblContactTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            btnClose.BackColor = Color.FromArgb(37, 99, 235);
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font("29LT Riwaya", 13F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnClose.ForeColor = Color.White;
            btnClose.Location = new Point(24, 524);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(120, 42);
            btnClose.TabIndex = 4;
            btnClose.Text = "إغلاق";
            btnClose.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            label1.Font = new Font("Adobe Naskh Medium", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.FromArgb(8, 145, 178);
            label1.Location = new Point(501, 4);
            label1.Name = "label1";
            label1.Size = new Size(231, 38);
            label1.TabIndex = 8;
            label1.Text = "للاستفسار والتواصل";
            // 
            // AboutForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 245, 252);
            ClientSize = new Size(784, 574);
            Controls.Add(btnClose);
            Controls.Add(panelContact);
            Controls.Add(panelOverview);
            Controls.Add(panelCompany);
            Controls.Add(panelHeader);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "حول النظام";
            panelHeader.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxLogo).EndInit();
            panelCompany.ResumeLayout(false);
            panelOverview.ResumeLayout(false);
            panelContact.ResumeLayout(false);
            panelContact.PerformLayout();
            ((ISupportInitialize)pictureBox2).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
