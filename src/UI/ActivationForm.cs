    /*
     * Shows a dialog that lets the user pick a license file and hand it to LicenseService for
     * activation, closing with DialogResult.OK on success or Cancel from the cancel button. The
     * constructor builds the controls, then ApplyExpiredState swaps the message and cancel-button
     * text depending on whether the trial has expired. Choosing a file stores its path and enables
     * the activate button. Activation disables that button while it runs and restores it if the
     * service throws.
     */
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Tornevex.Services;

    namespace Tornevex.UI;

    /// <summary>
    /// نافذة تفعيل البرنامج باستخدام ملف الترخيص.
    /// </summary>
    public class ActivationForm : Form
    {
        private readonly LicenseService _licenseService = new();
        private readonly bool _isExpired;
        /// <summary>
        /// Stays null until a file is chosen, and BtnActivate_Click does nothing while it is null
        /// or empty.
        /// </summary>
        private string? _selectedFilePath;

        private Panel pnlTop = null!;
        private Label lblTitle = null!;
        private Label lblMsg = null!;
        private Label lblFileTitle = null!;
        private Label lblFilePath = null!;
        private Button btnChoose = null!;
        private Button btnActivate = null!;
        private Button btnCancel = null!;
        private Label lblContact = null!;

        public ActivationForm(bool isExpired = false)
        {
            _isExpired = isExpired;
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to lblMsg and btnCancel, which
            // are null until that method creates them.
            ApplyExpiredState();
        }

        private void ApplyExpiredState()
        {
            if (_isExpired)
            {
                lblMsg.Text = "انتهت فترة الاستخدام التجريبية (7 أيام).\n" +
                              "لمواصلة استخدام البرنامج يُرجى تفعيله\n" +
                              "باستخدام ملف الترخيص (.lic) الذي تم تزويدك به.";
                btnCancel.Text = "إغلاق البرنامج";
            }
            else
            {
                lblMsg.Text = "يمكنك تفعيل البرنامج الآن باستخدام\n" +
                   "ملف الترخيص (.lic) الذي تم تزويدك به.";
                btnCancel.Text = "إلغاء";
            }
        }

        private void BtnChoose_Click(object? sender, EventArgs e)
        {
            using var dlg = new OpenFileDialog
            {
                Title = "اختيار ملف الترخيص",
                Filter = "ملف ترخيص Tornevex (*.lic)|*.lic|جميع الملفات (*.*)|*.*",
                CheckFileExists = true
            };

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // If the dialog is cancelled, any earlier path and the activate button's state are
                // left as they were.
                _selectedFilePath = dlg.FileName;
                lblFilePath.Text = dlg.FileName;
                lblFilePath.ForeColor = Color.FromArgb(31, 41, 55);
                btnActivate.Enabled = true;
            }
        }

        private void BtnActivate_Click(object? sender, EventArgs e)
        {
            // Guards the handler even though the button starts disabled and is only enabled once a
            // file is chosen.
            if (string.IsNullOrEmpty(_selectedFilePath)) return;

            btnActivate.Enabled = false;
            btnActivate.Text = "جارٍ التفعيل...";

            try
            {
                // Any exception from the service goes to the catch, which shows its message and
                // lets the user pick another file and retry.
                _licenseService.ActivateLicense(_selectedFilePath);

                MessageBox.Show(this,
                    "تم تفعيل البرنامج بنجاح! 🎉\nشكراً لاختيارك برنامج Tornevex.",
                    "تفعيل ناجح",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Lets the caller of ShowDialog tell a successful activation from a cancel.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "خطأ في التفعيل",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                btnActivate.Enabled = true;
                // Restores the same caption InitializeComponent gives the button.
                btnActivate.Text = "✅   تفعيل البرنامج";
            }
        }

        private void BtnCancel_Click(object? sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Designer
        private System.ComponentModel.IContainer? components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form uses right-to-left layout, so the controls' horizontal positions appear
        /// mirrored at run time.
        /// </summary>
        private void InitializeComponent()
        {
            pnlTop = new Panel();
            lblTitle = new Label();
            lblMsg = new Label();
            lblFileTitle = new Label();
            lblFilePath = new Label();
            btnChoose = new Button();
            btnActivate = new Button();
            btnCancel = new Button();
            lblContact = new Label();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.BackColor = Color.FromArgb(30, 64, 175);
            pnlTop.Controls.Add(lblTitle);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Margin = new Padding(3, 4, 3, 4);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(603, 91);
            pnlTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.Font = new Font("Segoe UI", 17F, FontStyle.Bold, GraphicsUnit.Point);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(603, 91);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "🔒   تفعيل برنامج Tornevex";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMsg
            // 
            lblMsg.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point);
            lblMsg.ForeColor = Color.FromArgb(31, 41, 55);
            lblMsg.Location = new Point(32, 117);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new Size(539, 101);
            lblMsg.TabIndex = 1;
            lblMsg.Text = "يمكنك تفعيل البرنامج الآن باستخدام\nملف الترخيص (.lic) الذي تم تزويدك به.";
            lblMsg.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFileTitle
            // 
            lblFileTitle.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point);
            lblFileTitle.ForeColor = Color.FromArgb(55, 65, 81);
            lblFileTitle.Location = new Point(32, 237);
            lblFileTitle.Name = "lblFileTitle";
            lblFileTitle.Size = new Size(539, 32);
            lblFileTitle.TabIndex = 2;
            lblFileTitle.Text = "ملف الترخيص:";
            // 
            // lblFilePath
            // 
            lblFilePath.AutoEllipsis = true;
            lblFilePath.BackColor = Color.FromArgb(249, 250, 251);
            lblFilePath.BorderStyle = BorderStyle.FixedSingle;
            lblFilePath.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lblFilePath.ForeColor = Color.Gray;
            lblFilePath.Location = new Point(32, 277);
            lblFilePath.Name = "lblFilePath";
            lblFilePath.Padding = new Padding(7, 0, 7, 0);
            lblFilePath.Size = new Size(539, 45);
            lblFilePath.TabIndex = 3;
            lblFilePath.Text = "لم يتم اختيار ملف بعد...";
            lblFilePath.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnChoose
            // 
            btnChoose.BackColor = Color.FromArgb(59, 130, 246);
            btnChoose.Cursor = Cursors.Hand;
            btnChoose.FlatAppearance.BorderSize = 0;
            btnChoose.FlatStyle = FlatStyle.Flat;
            btnChoose.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point);
            btnChoose.ForeColor = Color.White;
            btnChoose.Location = new Point(32, 344);
            btnChoose.Margin = new Padding(3, 4, 3, 4);
            btnChoose.Name = "btnChoose";
            btnChoose.Size = new Size(256, 59);
            btnChoose.TabIndex = 4;
            btnChoose.Text = "📂   اختيار ملف الترخيص";
            btnChoose.UseVisualStyleBackColor = false;
            btnChoose.Click += BtnChoose_Click;
            // 
            // btnActivate
            // 
            btnActivate.BackColor = Color.FromArgb(22, 163, 74);
            btnActivate.Cursor = Cursors.Hand;
            btnActivate.Enabled = false;
            btnActivate.FlatAppearance.BorderSize = 0;
            btnActivate.FlatStyle = FlatStyle.Flat;
            btnActivate.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point);
            btnActivate.ForeColor = Color.White;
            btnActivate.Location = new Point(315, 344);
            btnActivate.Margin = new Padding(3, 4, 3, 4);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new Size(256, 59);
            btnActivate.TabIndex = 5;
            btnActivate.Text = "✅   تفعيل البرنامج";
            btnActivate.UseVisualStyleBackColor = false;
            btnActivate.Click += BtnActivate_Click;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(241, 245, 249);
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point);
            btnCancel.ForeColor = Color.FromArgb(55, 65, 81);
            btnCancel.Location = new Point(201, 421);
            btnCancel.Margin = new Padding(3, 4, 3, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(201, 51);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "إلغاء";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += BtnCancel_Click;
            // 
            // lblContact
            // 
            lblContact.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lblContact.ForeColor = Color.Gray;
            lblContact.Location = new Point(32, 501);
            lblContact.Name = "lblContact";
            lblContact.Size = new Size(539, 29);
            lblContact.TabIndex = 7;
            lblContact.Text = "للحصول على ترخيص: مؤسسة المثال للبرمجيات";
            lblContact.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ActivationForm
            // 
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(603, 555);
            Controls.Add(lblContact);
            Controls.Add(btnCancel);
            Controls.Add(btnActivate);
            Controls.Add(btnChoose);
            Controls.Add(lblFilePath);
            Controls.Add(lblFileTitle);
            Controls.Add(lblMsg);
            Controls.Add(pnlTop);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(621, 598);
            Name = "ActivationForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "تفعيل برنامج Tornevex";
            pnlTop.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
