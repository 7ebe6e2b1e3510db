/*
 * Shows a fixed-size right-to-left support dialog with two phone numbers, a chat link for each,
 * and remote-help instructions with a download link. The constructor builds the controls, then
 * replaces the designer's label texts with text built from the constants. It also wires each link
 * to OpenLink, which passes the URL to the shell's default handler and shows a warning if that
 * fails.
 */
#nullable disable

using System.Diagnostics;

namespace Tornevex.UI;

public class SupportForm : Form
{
    private const string SupportPhone1 = "0910000001";
    private const string SupportPhone2 = "0920000002";
    private const string WhatsAppLink1 = "https://wa.me/218910000001";
    private const string WhatsAppLink2 = "https://wa.me/218920000002";
    private const string AnyDeskDownloadUrl = "https://anydesk.com/en/downloads/windows";

    private Panel panelHeader;
    private Label lblHeaderTitle;
    private Panel panelContact;
    private Label lblContactTitle;
    private Label lblSupportNumbers;
    private LinkLabel linkWhatsApp1;
    private LinkLabel linkWhatsApp2;
    private Panel panelRemoteSupport;
    private Label lblRemoteTitle;
    private Label lblRemoteInstructions;
    private LinkLabel linkAnyDesk;
    private Button btnClose;
    private System.ComponentModel.IContainer components = null;

    public SupportForm()
    {
        InitializeComponent();
        // These texts are set after InitializeComponent, so they replace the designer's copies and
        // stay in step with the constants.
        lblSupportNumbers.Text = $"{SupportPhone1} - {SupportPhone2}";
        linkWhatsApp1.Text = $"تواصل واتساب: {SupportPhone1}";
        linkWhatsApp2.Text = $"تواصل واتساب: {SupportPhone2}";

        btnClose.Click += (_, _) => Close();
        linkWhatsApp1.LinkClicked += (_, _) => OpenLink(WhatsAppLink1);
        linkWhatsApp2.LinkClicked += (_, _) => OpenLink(WhatsAppLink2);
        linkAnyDesk.LinkClicked += (_, _) => OpenLink(AnyDeskDownloadUrl);
    }

    private void OpenLink(string target)
    {
        try
        {
            // UseShellExecute = true makes the default browser open the URL; with false,
            // Process.Start would try to run the string as a program.
            Process.Start(new ProcessStartInfo
            {
                FileName = target,
                UseShellExecute = true
            });
        }
        catch (Exception ex)
        {
            MessageBox.Show("تعذر فتح الرابط.\n" + ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
            panelHeader = new Panel();
            lblHeaderTitle = new Label();
            panelContact = new Panel();
            linkWhatsApp2 = new LinkLabel();
            linkWhatsApp1 = new LinkLabel();
            lblSupportNumbers = new Label();
            lblContactTitle = new Label();
            panelRemoteSupport = new Panel();
            linkAnyDesk = new LinkLabel();
            lblRemoteInstructions = new Label();
            lblRemoteTitle = new Label();
            btnClose = new Button();
            panelHeader.SuspendLayout();
            panelContact.SuspendLayout();
            panelRemoteSupport.SuspendLayout();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(220, 252, 231);
            panelHeader.Controls.Add(lblHeaderTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Padding = new Padding(24, 18, 24, 18);
            panelHeader.Size = new Size(784, 102);
            panelHeader.TabIndex = 0;
            // 
            // lblHeaderTitle
            // 
            lblHeaderTitle.Font = new Font("Adobe Naskh Medium", 28F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHeaderTitle.ForeColor = Color.FromArgb(21, 128, 61);
            lblHeaderTitle.Location = new Point(24, 17);
            lblHeaderTitle.Name = "lblHeaderTitle";
            lblHeaderTitle.Size = new Size(736, 67);
            lblHeaderTitle.TabIndex = 0;
            lblHeaderTitle.Text = "الدعم الفني";
            lblHeaderTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelContact
            // 
            panelContact.BackColor = Color.White;
            panelContact.Controls.Add(linkWhatsApp2);
            panelContact.Controls.Add(linkWhatsApp1);
            panelContact.Controls.Add(lblSupportNumbers);
            panelContact.Controls.Add(lblContactTitle);
            panelContact.Location = new Point(24, 123);
            panelContact.Name = "panelContact";
            panelContact.Padding = new Padding(18, 16, 18, 16);
            panelContact.Size = new Size(736, 168);
            panelContact.TabIndex = 1;
            // 
            // linkWhatsApp2
            // 
            linkWhatsApp2.AutoSize = true;
            linkWhatsApp2.Font = new Font("Adobe Naskh Medium", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            linkWhatsApp2.LinkBehavior = LinkBehavior.HoverUnderline;
            linkWhatsApp2.Location = new Point(455, 119);
            linkWhatsApp2.Name = "linkWhatsApp2";
            linkWhatsApp2.RightToLeft = RightToLeft.No;
            linkWhatsApp2.Size = new Size(237, 40);
            linkWhatsApp2.TabIndex = 3;
            linkWhatsApp2.TabStop = true;
            linkWhatsApp2.Text = "تواصل واتساب: 0920000002";
            // 
            // linkWhatsApp1
            // 
            linkWhatsApp1.AutoSize = true;
            linkWhatsApp1.Font = new Font("Adobe Naskh Medium", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            linkWhatsApp1.LinkBehavior = LinkBehavior.HoverUnderline;
            linkWhatsApp1.Location = new Point(455, 81);
            linkWhatsApp1.Name = "linkWhatsApp1";
            linkWhatsApp1.RightToLeft = RightToLeft.No;
            linkWhatsApp1.Size = new Size(237, 40);
            linkWhatsApp1.TabIndex = 2;
            linkWhatsApp1.TabStop = true;
            linkWhatsApp1.Text = "تواصل واتساب: 0910000001";
            // 
            // lblSupportNumbers
            // 
            lblSupportNumbers.Font = new Font("Adobe Naskh Medium", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSupportNumbers.ForeColor = Color.FromArgb(22, 163, 74);
            lblSupportNumbers.Location = new Point(21, 33);
            lblSupportNumbers.Name = "lblSupportNumbers";
            lblSupportNumbers.RightToLeft = RightToLeft.No;
            lblSupportNumbers.Size = new Size(505, 46);
            lblSupportNumbers.TabIndex = 1;
            lblSupportNumbers.Text = "0910000001 - 0920000002";
            lblSupportNumbers.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblContactTitle
            // 
            lblContactTitle.Font = new Font("Adobe Naskh Medium", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblContactTitle.ForeColor = Color.FromArgb(8, 145, 178);
            lblContactTitle.Location = new Point(532, 4);
            lblContactTitle.Name = "lblContactTitle";
            lblContactTitle.Size = new Size(180, 40);
            lblContactTitle.TabIndex = 0;
            lblContactTitle.Text = "بيانات التواصل";
            // 
            // panelRemoteSupport
            // 
            panelRemoteSupport.BackColor = Color.White;
            panelRemoteSupport.Controls.Add(linkAnyDesk);
            panelRemoteSupport.Controls.Add(lblRemoteInstructions);
            panelRemoteSupport.Controls.Add(lblRemoteTitle);
            panelRemoteSupport.Location = new Point(24, 307);
            panelRemoteSupport.Name = "panelRemoteSupport";
            panelRemoteSupport.Padding = new Padding(18, 16, 18, 16);
            panelRemoteSupport.Size = new Size(736, 194);
            panelRemoteSupport.TabIndex = 2;
            // 
            // linkAnyDesk
            // 
            linkAnyDesk.AutoSize = true;
            linkAnyDesk.Font = new Font("Adobe Naskh Medium", 14F, FontStyle.Bold, GraphicsUnit.Point, 0);
            linkAnyDesk.LinkBehavior = LinkBehavior.HoverUnderline;
            linkAnyDesk.Location = new Point(412, 140);
            linkAnyDesk.Name = "linkAnyDesk";
            linkAnyDesk.RightToLeft = RightToLeft.No;
            linkAnyDesk.Size = new Size(303, 38);
            linkAnyDesk.TabIndex = 2;
            linkAnyDesk.TabStop = true;
            linkAnyDesk.Text = "anydesk.com/en/downloads/windows";
            // 
            // lblRemoteInstructions
            // 
            lblRemoteInstructions.Font = new Font("29LT Riwaya", 13F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRemoteInstructions.ForeColor = Color.FromArgb(55, 65, 81);
            lblRemoteInstructions.Location = new Point(19, 41);
            lblRemoteInstructions.Name = "lblRemoteInstructions";
            lblRemoteInstructions.Size = new Size(693, 115);
            lblRemoteInstructions.TabIndex = 1;
            lblRemoteInstructions.Text = "لتمكين الدعم الفني عن بُعد، يرجى تثبيت برنامج AnyDesk.\r\nبعد فتح البرنامج يظهر لك رقم الجهاز المكوَّن من عشرة أرقام.\r\nأرسل هذا الرقم عبر الهاتف أو واتساب إلى مركز الدعم الفني حتى يتمكن فريق الدعم من الوصول إلى جهازك وحل المشكلة.";
            // 
            // lblRemoteTitle
            // 
            lblRemoteTitle.Font = new Font("Adobe Naskh Medium", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblRemoteTitle.ForeColor = Color.FromArgb(185, 28, 28);
            lblRemoteTitle.Location = new Point(502, 4);
            lblRemoteTitle.Name = "lblRemoteTitle";
            lblRemoteTitle.Size = new Size(210, 38);
            lblRemoteTitle.TabIndex = 0;
            lblRemoteTitle.Text = "الدعم الفني عن بُعد";
            // 
            // btnClose
            // 
            btnClose.BackColor = Color.FromArgb(37, 99, 235);
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font("29LT Riwaya", 13F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnClose.ForeColor = Color.White;
            btnClose.Location = new Point(24, 518);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(120, 42);
            btnClose.TabIndex = 3;
            btnClose.Text = "إغلاق";
            btnClose.UseVisualStyleBackColor = false;
            // 
            // SupportForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 245, 252);
            ClientSize = new Size(784, 574);
            Controls.Add(btnClose);
            Controls.Add(panelRemoteSupport);
            Controls.Add(panelContact);
            Controls.Add(panelHeader);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SupportForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "الدعم الفني";
            panelHeader.ResumeLayout(false);
            panelContact.ResumeLayout(false);
            panelContact.PerformLayout();
            panelRemoteSupport.ResumeLayout(false);
            panelRemoteSupport.PerformLayout();
            ResumeLayout(false);
    }
}
