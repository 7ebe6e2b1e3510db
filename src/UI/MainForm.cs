/*
 * Serves as the application's home screen. It shows the signed-in user, today's date, counts of
 * students, classes and active payment methods, and an overdue-installment summary, and opens the
 * other sections as modal dialogs. The constructor builds the controls, wires clicks, disables
 * buttons according to the user's permission flags, fills the header and summary, and then adds
 * trial-license UI if the license service reports a trial. Each section opened through OpenSection
 * is disposed when it closes, and the summary is reloaded so counts follow edits made there.
 * Backup and restore copy the database file after clearing connection pools, and restore ends by
 * restarting the application.
 */
using Tornevex.Helpers;
using Tornevex.Services;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tornevex.UI
{
    public class MainForm : Form
    {
        /// <summary>
        /// Null unless InitializeLicenseUI built the trial banner; OpenActivationForm disposes it
        /// and resets it to null after a successful activation.
        /// </summary>
        private Panel? _pnlTrialBanner;
        private Panel panelHeader;
        private ToolTip toolTipMain;
        private Panel panelDateCard;
        private Label lblToday;
        private Label lblTodayTitle;
        private Panel panelUserCard;
        private Label lblCurrentUser;
        private Label lblCurrentUserTitle;
        private Label lblHeaderSubtitle;
        private Label lblHeaderTitle;
        private Panel panelContent;
        private TableLayoutPanel mainLayout;
        private Panel panelWelcome;
        private Button btnOpenActivityLog;
        private Button btnOpenReports;
        private Button btnOpenPaymentsManagement;
        private Button btnOpenUsers;
        private Button btnOpenPromotions;
        private Button btnOpenAcademicYears;
        private Button btnOpenSchoolInfo;
        private Label lblWelcomeDescription;
        private Label lblWelcomeTitle;
        private TableLayoutPanel summaryLayout;
        private Panel panelStudentsSummary;
        private Label lblStudentsCaption;
        private Label lblStudentsCount;
        private Panel panelClassesSummary;
        private Label lblClassesCaption;
        private Label lblClassesCount;
        private Panel panelPaymentMethodsSummary;
        private Label lblPaymentMethodsCaption;
        private Label lblPaymentMethodsCount;
        private Label lblQuickAccessTitle;
        private TableLayoutPanel quickActionsLayout;
        private Panel panelStudentsCard;
        private Button btnOpenStudents;
        private Label lblStudentsCardDescription;
        private Label lblStudentsCardTitle;
        private Panel panelClassesCard;
        private Button btnOpenClasses;
        private Label lblClassesCardDescription;
        private Label lblClassesCardTitle;
        private Panel panelPaymentsCard;
        private Button btnOpenPayments;
        private Label lblPaymentsCardDescription;
        private Label lblPaymentsCardTitle;
        private Panel panelPaymentMethodsCard;
        private Button btnOpenPaymentMethods;
        private Label lblPaymentMethodsCardDescription;
        private Label lblPaymentMethodsCardTitle;
        private Button btnOpenExpenses;
        private Panel panelFooter;
        private Button btnClose;
        private Button btnSupport;
        private Button btnAbout;
        private Button btnRestoreBackup;
        private Button btnCreateBackup;
        private Label lblFooterHint;
        private Label label1;
        private PictureBox pictureBox1;

        /// <summary>
        /// Each MainForm creates its own service instances; they feed LoadOverview, the audit
        /// entries of the backup methods, and the trial banner and watermark.
        /// </summary>
        private readonly StudentService _studentService = new StudentService();
        private readonly ClassService _classService = new ClassService();
        private readonly PaymentMethodService _paymentMethodService = new PaymentMethodService();
        private readonly NotificationService _notificationService = new NotificationService();
        private readonly AuditLogService _auditLogService = new AuditLogService();
        private readonly LicenseService _licenseService = new LicenseService();

        /// <summary>
        /// Holds the tooltip created in InitializeComponent, so Dispose releases it together with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// A null user leaves Session.CurrentUser as it already is, so a caller that has set the
        /// session beforehand can construct the form without arguments.
        /// </summary>
        public MainForm(Models.User? currentUser = null)
        {
            if (currentUser != null)
            {
                Session.CurrentUser = currentUser;
            }

            // InitializeComponent must run first because every later call reads or writes its
            // controls; ApplyPermissions and LoadHeaderData both read the Session.CurrentUser set
            // just above.
            InitializeComponent();
            BindEvents();
            ApplyPermissions();
            LoadHeaderData();
            LoadOverview();
            // Runs last and may show a modal message box while the form is still being constructed
            // and not yet visible.
            InitializeLicenseUI();

            // ShowAlways lets these tooltips appear even when the form is not the active window.
            toolTipMain.ShowAlways = true;
            toolTipMain.SetToolTip(btnCreateBackup, "إنشاء نسخة احتياطية");
            toolTipMain.SetToolTip(btnRestoreBackup, "استعادة من نسخة احتياطية");
            toolTipMain.SetToolTip(btnAbout, "عرض معلومات النظام وبيانات التواصل");
            toolTipMain.SetToolTip(btnSupport, "فتح شاشة الدعم الفني والتواصل");
            toolTipMain.SetToolTip(btnClose, "إغلاق التطبيق");
        }

        /// <summary>
        /// Each click constructs a fresh section form, which OpenSection shows modally and then
        /// disposes. The users and close buttons are wired in InitializeComponent instead, and the
        /// users dialog does not reload the summary afterwards.
        /// </summary>
        private void BindEvents()
        {
            btnOpenStudents.Click += (_, _) => OpenSection(new StudentsForm());
            btnOpenClasses.Click += (_, _) => OpenSection(new ClassesForm());
            btnOpenAcademicYears.Click += (_, _) => OpenSection(new AcademicYearsForm());
            btnOpenPromotions.Click += (_, _) => OpenSection(new PromotionForm());
            btnOpenPayments.Click += (_, _) => OpenSection(new PaymentForm());
            btnOpenPaymentsManagement.Click += (_, _) => OpenSection(new PaymentsManagementForm());
            btnOpenPaymentMethods.Click += (_, _) => OpenSection(new PaymentMethodsForm());
            btnOpenExpenses.Click += (_, _) => OpenSection(new ExpensesForm());
            btnOpenReports.Click += (_, _) => OpenSection(new ReportsForm());
            btnOpenActivityLog.Click += (_, _) => OpenSection(new ActivityLogForm());
            btnOpenSchoolInfo.Click += (_, _) => OpenSection(new SchoolInfoForm());
            btnCreateBackup.Click += (_, _) => CreateBackup();
            btnRestoreBackup.Click += (_, _) => RestoreBackup();
            btnAbout.Click += (_, _) => OpenSection(new AboutForm());
            btnSupport.Click += (_, _) => OpenSection(new SupportForm());
            // The summary is therefore loaded twice at startup: once in the constructor and again
            // when the form first appears.
            Shown += (_, _) => LoadOverview();
        }

        private void InitializeLicenseUI()
        {
            // Non-trial licenses get no message, no banner and no activation button.
            if (!_licenseService.IsTrial()) return;

            int remaining = _licenseService.GetRemainingDays();
            string msg =
                $"مرحباً بك في النسخة التجريبية من برنامج Tornevex.\n\n" +
                $"المتبقي من فترة التجربة: {remaining} يوم من أصل 7 أيام\n" +
                $"الحد الأقصى لعدد الطلاب: {_licenseService.GetMaxStudents()} طلاب\n\n" +
                $"للتفعيل الكامل، اضغط على زر (تفعيل البرنامج) في الشريط الأصفر.";

            MessageBox.Show(this, msg, "نسخة تجريبية", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The banner is added after panelHeader and panelContent, which puts it furthest back
            // in z-order. Docking is processed from back to front, so the banner takes the top
            // edge first and the header docks beneath it.
            _pnlTrialBanner = new Panel
            {
                Dock = DockStyle.Top,
                Height = 42,
                BackColor = Color.FromArgb(254, 243, 199),
                Padding = new Padding(12, 0, 12, 0)
            };

            var lblBanner = new Label
            {
                Text = $"⚠\u00A0\u00A0نسخة تجريبية\u00A0\u00A0|\u00A0\u00A0متبقي {remaining} يوم من أصل 7\u00A0\u00A0|\u00A0\u00A0الحد الأقصى: {_licenseService.GetMaxStudents()} طلاب",
                Dock = DockStyle.Fill,
                Font = new System.Drawing.Font("Adobe Naskh Medium", 11.5f, FontStyle.Bold),
                ForeColor = Color.FromArgb(146, 64, 14),
                TextAlign = ContentAlignment.MiddleRight
            };

            var btnActivate = new Button
            {
                Text = "تفعيل البرنامج",
                Dock = DockStyle.Left,
                Width = 130,
                BackColor = Color.FromArgb(180, 83, 9),
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                Font = new System.Drawing.Font("Adobe Naskh Medium", 11f, FontStyle.Bold),
                Cursor = Cursors.Hand,
                UseVisualStyleBackColor = false,
            };
            btnActivate.FlatAppearance.BorderSize = 0;
            btnActivate.Click += OpenActivationForm;

            _pnlTrialBanner.Controls.Add(lblBanner);
            // The button is added second, so it is docked to the left before the Fill label, and
            // the label takes the remaining width.
            _pnlTrialBanner.Controls.Add(btnActivate);
            Controls.Add(_pnlTrialBanner);
            // Bringing the Fill panel to the front makes it dock last, so it fills the space left
            // below the banner and header instead of being laid out underneath them.
            panelContent.BringToFront();
        }

        /// <summary>
        /// Only DialogResult.OK from the activation dialog removes the banner; cancelling leaves
        /// the trial UI as it was.
        /// </summary>
        private void OpenActivationForm(object? sender, EventArgs e)
        {
            using var frm = new ActivationForm(isExpired: false);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                if (_pnlTrialBanner != null)
                {
                    Controls.Remove(_pnlTrialBanner);
                    _pnlTrialBanner.Dispose();
                    _pnlTrialBanner = null!;
                }

                // Forces a repaint so OnPaint queries IsTrial again and stops drawing the
                // watermark if the license is no longer a trial.
                Invalidate();
                MessageBox.Show(this,
                    "تم تفعيل البرنامج بنجاح! جميع القيود رُفعت.",
                    "تفعيل ناجح", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The license service is queried on every paint, so the remaining-days text is recomputed
        /// each time rather than fixed at startup.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_licenseService.IsTrial())
            {
                Tornevex.Helpers.TrialWatermark.Draw(
                    e.Graphics,
                    $"نسخة تجريبية  •  متبقي {_licenseService.GetRemainingDays()} يوم",
                    ClientRectangle);
            }
        }

        private void LoadHeaderData()
        {
            // Trimming makes a whitespace-only username fall back to the generic label instead of
            // showing blanks.
            string? username = Session.CurrentUser?.Username?.Trim();
            lblCurrentUser.Text = string.IsNullOrWhiteSpace(username) ? "مستخدم النظام" : username;
            // In a custom format string '/' stands for the current culture's date separator, so
            // the separator shown follows the system culture.
            lblToday.Text = DateTime.Now.ToString("yyyy/MM/dd");
        }

        private void ApplyPermissions()
        {
            var user = Session.CurrentUser;
            // The role match ignores case, so "admin" also counts. An admin returns before any
            // button is touched, which keeps every button in its designer-enabled state.
            bool isAdmin = string.Equals(user?.Role, "Admin", StringComparison.OrdinalIgnoreCase);

            if (isAdmin)
            {
                return;
            }

            // The flags are integers, and only exactly 1 grants access. A null user, or any other
            // value such as 2, yields false, so without a session user every gated button is
            // disabled.
            bool allowReports = (user?.CanAccessReports ?? 0) == 1;
            bool allowPayments = (user?.CanAccessPayments ?? 0) == 1;
            bool allowExpenses = (user?.CanAccessExpenses ?? 0) == 1;
            bool allowAddStudents = (user?.CanAddStudentData ?? 0) == 1;
            bool allowEditStudents = (user?.CanEditStudentData ?? 0) == 1;

            btnOpenReports.Enabled = allowReports;
            btnOpenPayments.Enabled = allowPayments;
            btnOpenPaymentsManagement.Enabled = allowPayments;
            btnOpenExpenses.Enabled = allowExpenses;
            // Student management opens if the user may either add or edit student data. Buttons
            // not named in this method, such as classes, promotions or academic years, stay
            // enabled for every user.
            btnOpenStudents.Enabled = allowAddStudents || allowEditStudents;
            // Restoring a backup and managing users replace or change every user's rights, so
            // they are left to the Admin role.
            btnRestoreBackup.Enabled = false;
            btnOpenUsers.Enabled = false;
        }

        /// <summary>
        /// Any exception from the services replaces all three counts with "--" and greys the
        /// footer, even if some counts were already written before the failure.
        /// </summary>
        private void LoadOverview()
        {
            try
            {
                // Count() enumerates the whole sequence GetAll returns, so the figure is the
                // number of items fetched at this moment.
                lblStudentsCount.Text = _studentService.GetAll().Count().ToString();
                lblClassesCount.Text = _classService.GetAll().Count().ToString();
                // Inactive payment methods are excluded from this count.
                lblPaymentMethodsCount.Text = _paymentMethodService.GetAll(includeInactive: false).Count().ToString();

                int overdueCount = _notificationService.GetOverdueCount();
                double overdueAmount = _notificationService.GetOverdueAmount();

                // N2 gives two decimals with culture-specific grouping; for example, 1500.5 shows
                // as 1,500.50 under an English culture. With no overdue installments the amount is
                // not shown.
                lblFooterHint.Text = overdueCount > 0
                    ? $"عدد الأقساط المتأخرة: {overdueCount} | إجمالي المتأخرات: {overdueAmount:N2}"
                    : "لا توجد أقساط متأخرة حالياً.";

                lblFooterHint.ForeColor = overdueCount > 0
                    ? Color.FromArgb(185, 28, 28)
                    : Color.FromArgb(22, 101, 52);

                // Refreshing the date here keeps it current when the overview reloads after a
                // section closes on a later day.
                lblToday.Text = DateTime.Now.ToString("yyyy/MM/dd");
            }
            catch
            {
                lblStudentsCount.Text = "--";
                lblClassesCount.Text = "--";
                lblPaymentMethodsCount.Text = "--";
                lblFooterHint.Text = "تعذر تحميل ملخص الأقساط المتأخرة حالياً.";
                lblFooterHint.ForeColor = Color.DimGray;
            }
        }

        /// <summary>
        /// A form shown with ShowDialog is only hidden when closed, so the using block disposes it
        /// once the dialog returns. The summary is then reloaded to reflect changes made inside it.
        /// </summary>
        private void OpenSection(Form form)
        {
            using (form)
            {
                form.ShowDialog(this);
            }

            LoadOverview();
        }

        private void CreateBackup()
        {
            try
            {
                var fullSource = DatabaseInitializer.GetDatabasePath();

                // When the database file is missing, no dialog opens and nothing is copied.
                if (!File.Exists(fullSource))
                {
                    MessageBox.Show(this, "تعذر العثور على ملف قاعدة البيانات الحالي.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The suggested name carries a yyyyMMdd-HHmmss timestamp, so successive backups do
                // not collide by default.
                using var saveDialog = new SaveFileDialog
                {
                    Title = "حفظ نسخة احتياطية",
                    Filter = "ملف قاعدة البيانات (*.db)|*.db|جميع الملفات (*.*)|*.*",
                    FileName = $"tornevex-backup-{DateTime.Now:yyyyMMdd-HHmmss}.db",
                    RestoreDirectory = true
                };

                if (saveDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Clearing the pools closes idle pooled SQLite connections so they do not hold the
                // file open during the copy. Overwrite is true because SaveFileDialog has already
                // asked about replacing an existing file.
                Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
                File.Copy(fullSource, saveDialog.FileName, overwrite: true);

                // The audit entry is written only after the copy succeeds; a failure at either
                // step lands in the catch and is shown with the exception message.
                _auditLogService.Log("Backup", "Database", null,
                    $"تم إنشاء نسخة احتياطية في: {saveDialog.FileName}");

                MessageBox.Show(this, "تم إنشاء النسخة الاحتياطية بنجاح.", "نجاح", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "تعذر إنشاء النسخة الاحتياطية.\n" + ex.Message, "خطأ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RestoreBackup()
        {
            try
            {
                // Nothing is touched unless the user answers Yes.
                var confirmResult = MessageBox.Show(this,
                    "سيتم استبدال قاعدة البيانات الحالية بالنسخة المحددة.\n" +
                    "يُنصح بالتأكد من عدم وجود مستخدمين آخرين داخل النظام قبل المتابعة.\n\n" +
                    "هل تريد الاستمرار؟",
                    "تأكيد الاستعادة",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                if (confirmResult != DialogResult.Yes)
                {
                    return;
                }

                using var openDialog = new OpenFileDialog
                {
                    Title = "اختيار نسخة للاستعادة",
                    Filter = "ملفات قاعدة البيانات (*.db;*.sqlite;*.bak)|*.db;*.sqlite;*.bak|جميع الملفات (*.*)|*.*",
                    CheckFileExists = true,
                    RestoreDirectory = true
                };

                if (openDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                var targetPath = DatabaseInitializer.GetDatabasePath();
                var selectedBackup = Path.GetFullPath(openDialog.FileName);
                var fullTarget = Path.GetFullPath(targetPath);

                // Both paths are normalised with GetFullPath and compared case-insensitively, so
                // the live database is still refused when it is picked through a different
                // relative path or different casing.
                if (string.Equals(selectedBackup, fullTarget, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(this, "الملف المحدد هو نفس قاعدة البيانات الحالية.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Pools are cleared before the live file is read for the safety copy and then
                // overwritten, so no pooled connection keeps it open.
                Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();

                var targetDirectory = Path.GetDirectoryName(fullTarget);
                string? safetyCopyPath = null;

                // A safety copy is written beside the live database only if the file exists and
                // its directory is known. Otherwise safetyCopyPath stays null and the success
                // message leaves out the path.
                if (File.Exists(fullTarget) && !string.IsNullOrWhiteSpace(targetDirectory))
                {
                    safetyCopyPath = Path.Combine(targetDirectory, $"tornevex-before-restore-{DateTime.Now:yyyyMMdd-HHmmss}.db");
                    File.Copy(fullTarget, safetyCopyPath, overwrite: true);
                }

                // If this copy throws, the catch reports the error, and any safety copy already
                // made stays on disk.
                File.Copy(selectedBackup, fullTarget, overwrite: true);

                // DatabaseInitializer.Initialize runs against the restored file before the audit
                // entry is logged.
                DatabaseInitializer.Initialize();

                _auditLogService.Log("Restore", "Database", null, $"تمت استعادة قاعدة البيانات من: {selectedBackup}");

                var successMessage = safetyCopyPath == null
                    ? "تمت استعادة النسخة بنجاح. سيُعاد تشغيل التطبيق الآن."
                    : $"تمت استعادة النسخة بنجاح.\nتم حفظ نسخة أمان تلقائية في:\n{safetyCopyPath}\nسيُعاد تشغيل التطبيق الآن.";

                MessageBox.Show(
                    this,
                    successMessage,
                    "نجاح",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Application.Restart shuts down the application and starts a new instance, so the
                // restored data is read afresh.
                Application.Restart();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "تعذرت استعادة النسخة الاحتياطية.\n" + ex.Message, "خطأ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The using declaration disposes the users dialog when this handler returns.
        /// </summary>
        private void btnOpenUsers_Click(object? sender, EventArgs e)
        {
            using var form = new Tornevex.UI.UsersManagementForm();
            form.ShowDialog(this);
        }

        /// <summary>
        /// Application.Exit closes every open form of the application, not only this one.
        /// </summary>
        private void btnClose_Click(object? sender, EventArgs e)
        {
            Application.Exit();
            Close();
        }

        private void toolTipMain_Popup(object? sender, PopupEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The header is docked top at 150 of the 1175 by 721 client area,
        /// and the content fills the remaining 571. Inside it sits a five-row table with fixed rows
        /// of 110, 105, 42 and 64 pixels, while the quick-action cards take whatever height
        /// remains. RightToLeftLayout mirrors all positions, and layout is suspended on each
        /// container until its properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            toolTipMain = new ToolTip(components);
            btnOpenActivityLog = new Button();
            btnOpenReports = new Button();
            btnOpenUsers = new Button();
            btnOpenPromotions = new Button();
            btnOpenAcademicYears = new Button();
            btnOpenSchoolInfo = new Button();
            btnOpenStudents = new Button();
            btnOpenClasses = new Button();
            btnOpenPayments = new Button();
            btnOpenPaymentsManagement = new Button();
            btnOpenPaymentMethods = new Button();
            btnOpenExpenses = new Button();
            panelHeader = new Panel();
            pictureBox1 = new PictureBox();
            panelDateCard = new Panel();
            lblToday = new Label();
            lblTodayTitle = new Label();
            panelUserCard = new Panel();
            lblCurrentUser = new Label();
            lblCurrentUserTitle = new Label();
            lblHeaderSubtitle = new Label();
            lblHeaderTitle = new Label();
            panelContent = new Panel();
            mainLayout = new TableLayoutPanel();
            panelWelcome = new Panel();
            label1 = new Label();
            lblWelcomeDescription = new Label();
            lblWelcomeTitle = new Label();
            summaryLayout = new TableLayoutPanel();
            panelStudentsSummary = new Panel();
            lblStudentsCaption = new Label();
            lblStudentsCount = new Label();
            panelClassesSummary = new Panel();
            lblClassesCaption = new Label();
            lblClassesCount = new Label();
            panelPaymentMethodsSummary = new Panel();
            lblPaymentMethodsCaption = new Label();
            lblPaymentMethodsCount = new Label();
            lblQuickAccessTitle = new Label();
            quickActionsLayout = new TableLayoutPanel();
            panelStudentsCard = new Panel();
            lblStudentsCardDescription = new Label();
            lblStudentsCardTitle = new Label();
            panelClassesCard = new Panel();
            lblClassesCardDescription = new Label();
            lblClassesCardTitle = new Label();
            panelPaymentsCard = new Panel();
            lblPaymentsCardDescription = new Label();
            lblPaymentsCardTitle = new Label();
            panelPaymentMethodsCard = new Panel();
            lblPaymentMethodsCardDescription = new Label();
            lblPaymentMethodsCardTitle = new Label();
            panelFooter = new Panel();
            btnClose = new Button();
            btnSupport = new Button();
            btnAbout = new Button();
            btnRestoreBackup = new Button();
            btnCreateBackup = new Button();
            lblFooterHint = new Label();
            panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panelDateCard.SuspendLayout();
            panelUserCard.SuspendLayout();
            panelContent.SuspendLayout();
            mainLayout.SuspendLayout();
            panelWelcome.SuspendLayout();
            summaryLayout.SuspendLayout();
            panelStudentsSummary.SuspendLayout();
            panelClassesSummary.SuspendLayout();
            panelPaymentMethodsSummary.SuspendLayout();
            quickActionsLayout.SuspendLayout();
            panelStudentsCard.SuspendLayout();
            panelClassesCard.SuspendLayout();
            panelPaymentsCard.SuspendLayout();
            panelPaymentMethodsCard.SuspendLayout();
            panelFooter.SuspendLayout();
            SuspendLayout();
            // 
            // toolTipMain
            // 
            toolTipMain.Popup += toolTipMain_Popup;
            // 
            // btnOpenActivityLog
            // 
            btnOpenActivityLog.BackColor = Color.FromArgb(255, 243, 205);
            btnOpenActivityLog.Cursor = Cursors.Hand;
            btnOpenActivityLog.FlatAppearance.BorderSize = 0;
            btnOpenActivityLog.FlatStyle = FlatStyle.Flat;
            btnOpenActivityLog.Font = new Font("Adobe Naskh Medium", 13.8F, FontStyle.Bold);
            btnOpenActivityLog.ForeColor = Color.FromArgb(146, 64, 14);
            btnOpenActivityLog.Location = new Point(10, 55);
            btnOpenActivityLog.Name = "btnOpenActivityLog";
            btnOpenActivityLog.Size = new Size(166, 44);
            btnOpenActivityLog.TabIndex = 5;
            btnOpenActivityLog.Text = "سجل العمليات";
            toolTipMain.SetToolTip(btnOpenActivityLog, "فتح شاشة سجل العمليات ومراجعة الأنشطة المسجلة");
            btnOpenActivityLog.UseVisualStyleBackColor = false;
            // 
            // btnOpenReports
            // 
            btnOpenReports.BackColor = Color.FromArgb(224, 242, 254);
            btnOpenReports.Cursor = Cursors.Hand;
            btnOpenReports.FlatAppearance.BorderSize = 0;
            btnOpenReports.FlatStyle = FlatStyle.Flat;
            btnOpenReports.Font = new Font("Adobe Naskh Medium", 13.8F, FontStyle.Bold);
            btnOpenReports.ForeColor = Color.FromArgb(3, 105, 161);
            btnOpenReports.Location = new Point(335, 55);
            btnOpenReports.Name = "btnOpenReports";
            btnOpenReports.Size = new Size(144, 44);
            btnOpenReports.TabIndex = 4;
            btnOpenReports.Text = "التقارير";
            toolTipMain.SetToolTip(btnOpenReports, "فتح شاشة التقارير وعرض الملخصات والتصدير");
            btnOpenReports.UseVisualStyleBackColor = false;
            // 
            // btnOpenPaymentsManagement
            // 
            btnOpenPaymentsManagement.BackColor = Color.FromArgb(204, 251, 241);
            btnOpenPaymentsManagement.Cursor = Cursors.Hand;
            btnOpenPaymentsManagement.FlatAppearance.BorderSize = 0;
            btnOpenPaymentsManagement.FlatStyle = FlatStyle.Flat;
            btnOpenPaymentsManagement.Font = new Font("Adobe Naskh Medium", 13.8F, FontStyle.Bold);
            btnOpenPaymentsManagement.ForeColor = Color.FromArgb(17, 94, 89);
            btnOpenPaymentsManagement.Location = new Point(485, 55);
            btnOpenPaymentsManagement.Name = "btnOpenPaymentsManagement";
            btnOpenPaymentsManagement.Size = new Size(181, 44);
            btnOpenPaymentsManagement.TabIndex = 9;
            btnOpenPaymentsManagement.Text = "إدارة المدفوعات";
            btnOpenPaymentsManagement.UseVisualStyleBackColor = false;
            // 
            // btnOpenExpenses
            // 
            btnOpenExpenses.BackColor = Color.FromArgb(254, 249, 195);
            btnOpenExpenses.Cursor = Cursors.Hand;
            btnOpenExpenses.FlatAppearance.BorderSize = 0;
            btnOpenExpenses.FlatStyle = FlatStyle.Flat;
            btnOpenExpenses.Font = new Font("Adobe Naskh Medium", 13.8F, FontStyle.Bold);
            btnOpenExpenses.ForeColor = Color.FromArgb(161, 98, 7);
            btnOpenExpenses.Location = new Point(485, 5);
            btnOpenExpenses.Name = "btnOpenExpenses";
            btnOpenExpenses.Size = new Size(181, 44);
            btnOpenExpenses.TabIndex = 10;
            btnOpenExpenses.Text = "المصروفات";
            btnOpenExpenses.UseVisualStyleBackColor = false;
            // 
            // btnOpenUsers
            // 
            btnOpenUsers.BackColor = Color.FromArgb(237, 233, 254);
            btnOpenUsers.Cursor = Cursors.Hand;
            btnOpenUsers.FlatAppearance.BorderSize = 0;
            btnOpenUsers.FlatStyle = FlatStyle.Flat;
            btnOpenUsers.Font = new Font("Adobe Naskh Medium", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOpenUsers.ForeColor = Color.FromArgb(109, 40, 217);
            btnOpenUsers.Location = new Point(182, 55);
            btnOpenUsers.Name = "btnOpenUsers";
            btnOpenUsers.Size = new Size(147, 44);
            btnOpenUsers.TabIndex = 3;
            btnOpenUsers.Text = "المستخدمون";
            toolTipMain.SetToolTip(btnOpenUsers, "فتح شاشة إدارة المستخدمين والصلاحيات");
            btnOpenUsers.UseVisualStyleBackColor = false;
            btnOpenUsers.Click += btnOpenUsers_Click;
            // 
            // btnOpenPromotions
            // 
            btnOpenPromotions.BackColor = Color.FromArgb(220, 252, 231);
            btnOpenPromotions.Cursor = Cursors.Hand;
            btnOpenPromotions.FlatAppearance.BorderSize = 0;
            btnOpenPromotions.FlatStyle = FlatStyle.Flat;
            btnOpenPromotions.Font = new Font("Adobe Naskh Medium", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOpenPromotions.ForeColor = Color.FromArgb(21, 128, 61);
            btnOpenPromotions.Location = new Point(182, 5);
            btnOpenPromotions.Name = "btnOpenPromotions";
            btnOpenPromotions.Size = new Size(147, 44);
            btnOpenPromotions.TabIndex = 7;
            btnOpenPromotions.Text = "ترحيل الطلبة";
            toolTipMain.SetToolTip(btnOpenPromotions, "فتح شاشة ترحيل الطلبة من صف إلى آخر");
            btnOpenPromotions.UseVisualStyleBackColor = false;
            // 
            // btnOpenAcademicYears
            // 
            btnOpenAcademicYears.BackColor = Color.FromArgb(254, 249, 195);
            btnOpenAcademicYears.Cursor = Cursors.Hand;
            btnOpenAcademicYears.FlatAppearance.BorderSize = 0;
            btnOpenAcademicYears.FlatStyle = FlatStyle.Flat;
            btnOpenAcademicYears.Font = new Font("Adobe Naskh Medium", 13.8F, FontStyle.Bold);
            btnOpenAcademicYears.ForeColor = Color.FromArgb(161, 98, 7);
            btnOpenAcademicYears.Location = new Point(10, 5);
            btnOpenAcademicYears.Name = "btnOpenAcademicYears";
            btnOpenAcademicYears.Size = new Size(166, 44);
            btnOpenAcademicYears.TabIndex = 6;
            btnOpenAcademicYears.Text = "السنوات الدراسية";
            toolTipMain.SetToolTip(btnOpenAcademicYears, "فتح شاشة إدارة السنوات الدراسية");
            btnOpenAcademicYears.UseVisualStyleBackColor = false;
            // 
            // btnOpenSchoolInfo
            // 
            btnOpenSchoolInfo.BackColor = Color.FromArgb(219, 234, 254);
            btnOpenSchoolInfo.Cursor = Cursors.Hand;
            btnOpenSchoolInfo.FlatAppearance.BorderSize = 0;
            btnOpenSchoolInfo.FlatStyle = FlatStyle.Flat;
            btnOpenSchoolInfo.Font = new Font("Adobe Naskh Medium", 13.8F, FontStyle.Bold);
            btnOpenSchoolInfo.ForeColor = Color.FromArgb(30, 64, 175);
            btnOpenSchoolInfo.Location = new Point(335, 5);
            btnOpenSchoolInfo.Name = "btnOpenSchoolInfo";
            btnOpenSchoolInfo.Size = new Size(144, 44);
            btnOpenSchoolInfo.TabIndex = 8;
            btnOpenSchoolInfo.Text = "بيانات المدرسة";
            toolTipMain.SetToolTip(btnOpenSchoolInfo, "فتح شاشة إدخال بيانات المدرسة ووسائل التواصل");
            btnOpenSchoolInfo.UseVisualStyleBackColor = false;
            // 
            // btnOpenStudents
            // 
            btnOpenStudents.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOpenStudents.BackColor = Color.FromArgb(37, 99, 235);
            btnOpenStudents.Cursor = Cursors.Hand;
            btnOpenStudents.FlatAppearance.BorderSize = 0;
            btnOpenStudents.FlatStyle = FlatStyle.Flat;
            btnOpenStudents.Font = new Font("29LT Riwaya", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOpenStudents.ForeColor = Color.White;
            btnOpenStudents.Location = new Point(21, 35);
            btnOpenStudents.Name = "btnOpenStudents";
            btnOpenStudents.Size = new Size(148, 40);
            btnOpenStudents.TabIndex = 2;
            btnOpenStudents.Text = "فتح الشاشة";
            toolTipMain.SetToolTip(btnOpenStudents, "الانتقال إلى شاشة إدارة الطلاب");
            btnOpenStudents.UseVisualStyleBackColor = false;
            // 
            // btnOpenClasses
            // 
            btnOpenClasses.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOpenClasses.BackColor = Color.FromArgb(8, 145, 178);
            btnOpenClasses.Cursor = Cursors.Hand;
            btnOpenClasses.FlatAppearance.BorderSize = 0;
            btnOpenClasses.FlatStyle = FlatStyle.Flat;
            btnOpenClasses.Font = new Font("29LT Riwaya", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOpenClasses.ForeColor = Color.White;
            btnOpenClasses.Location = new Point(21, 35);
            btnOpenClasses.Name = "btnOpenClasses";
            btnOpenClasses.Size = new Size(148, 40);
            btnOpenClasses.TabIndex = 2;
            btnOpenClasses.Text = "فتح الشاشة";
            toolTipMain.SetToolTip(btnOpenClasses, "الانتقال إلى شاشة الصفوف الدراسية");
            btnOpenClasses.UseVisualStyleBackColor = false;
            // 
            // btnOpenPayments
            // 
            btnOpenPayments.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOpenPayments.BackColor = Color.FromArgb(22, 163, 74);
            btnOpenPayments.Cursor = Cursors.Hand;
            btnOpenPayments.FlatAppearance.BorderSize = 0;
            btnOpenPayments.FlatStyle = FlatStyle.Flat;
            btnOpenPayments.Font = new Font("29LT Riwaya", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOpenPayments.ForeColor = Color.White;
            btnOpenPayments.Location = new Point(21, 35);
            btnOpenPayments.Name = "btnOpenPayments";
            btnOpenPayments.Size = new Size(148, 40);
            btnOpenPayments.TabIndex = 2;
            btnOpenPayments.Text = "فتح الشاشة";
            toolTipMain.SetToolTip(btnOpenPayments, "الانتقال إلى شاشة الدفع وتسجيل المدفوعات");
            btnOpenPayments.UseVisualStyleBackColor = false;
            // 
            // btnOpenPaymentMethods
            // 
            btnOpenPaymentMethods.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOpenPaymentMethods.BackColor = Color.FromArgb(124, 58, 237);
            btnOpenPaymentMethods.Cursor = Cursors.Hand;
            btnOpenPaymentMethods.FlatAppearance.BorderSize = 0;
            btnOpenPaymentMethods.FlatStyle = FlatStyle.Flat;
            btnOpenPaymentMethods.Font = new Font("29LT Riwaya", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOpenPaymentMethods.ForeColor = Color.White;
            btnOpenPaymentMethods.Location = new Point(21, 35);
            btnOpenPaymentMethods.Name = "btnOpenPaymentMethods";
            btnOpenPaymentMethods.Size = new Size(148, 40);
            btnOpenPaymentMethods.TabIndex = 2;
            btnOpenPaymentMethods.Text = "فتح الشاشة";
            toolTipMain.SetToolTip(btnOpenPaymentMethods, "الانتقال إلى شاشة إدارة طرق الدفع");
            btnOpenPaymentMethods.UseVisualStyleBackColor = false;
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(214, 229, 250);
            panelHeader.Controls.Add(pictureBox1);
            panelHeader.Controls.Add(panelDateCard);
            panelHeader.Controls.Add(panelUserCard);
            panelHeader.Controls.Add(lblHeaderSubtitle);
            panelHeader.Controls.Add(lblHeaderTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Padding = new Padding(28, 22, 28, 22);
            panelHeader.Size = new Size(1175, 150);
            panelHeader.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image?)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(406, 31);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(185, 91);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
            // 
            // panelDateCard
            // 
            panelDateCard.BackColor = Color.White;
            panelDateCard.Controls.Add(lblToday);
            panelDateCard.Controls.Add(lblTodayTitle);
            panelDateCard.Location = new Point(28, 28);
            panelDateCard.Name = "panelDateCard";
            panelDateCard.Size = new Size(180, 94);
            panelDateCard.TabIndex = 3;
            // 
            // lblToday
            // 
            lblToday.Dock = DockStyle.Top;
            lblToday.Font = new Font("29LT Riwaya", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblToday.ForeColor = Color.FromArgb(37, 99, 235);
            lblToday.Location = new Point(0, 34);
            lblToday.Name = "lblToday";
            lblToday.Size = new Size(180, 40);
            lblToday.TabIndex = 1;
            lblToday.Text = "--/--/----";
            lblToday.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTodayTitle
            // 
            lblTodayTitle.Dock = DockStyle.Top;
            lblTodayTitle.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTodayTitle.ForeColor = Color.DimGray;
            lblTodayTitle.Location = new Point(0, 0);
            lblTodayTitle.Name = "lblTodayTitle";
            lblTodayTitle.Padding = new Padding(0, 8, 0, 0);
            lblTodayTitle.Size = new Size(180, 34);
            lblTodayTitle.TabIndex = 0;
            lblTodayTitle.Text = "تاريخ اليوم";
            lblTodayTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelUserCard
            // 
            panelUserCard.BackColor = Color.White;
            panelUserCard.Controls.Add(lblCurrentUser);
            panelUserCard.Controls.Add(lblCurrentUserTitle);
            panelUserCard.Location = new Point(220, 28);
            panelUserCard.Name = "panelUserCard";
            panelUserCard.Size = new Size(180, 94);
            panelUserCard.TabIndex = 2;
            // 
            // lblCurrentUser
            // 
            lblCurrentUser.Dock = DockStyle.Top;
            lblCurrentUser.Font = new Font("29LT Riwaya", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCurrentUser.ForeColor = Color.FromArgb(30, 64, 175);
            lblCurrentUser.Location = new Point(0, 34);
            lblCurrentUser.Name = "lblCurrentUser";
            lblCurrentUser.Size = new Size(180, 40);
            lblCurrentUser.TabIndex = 1;
            lblCurrentUser.Text = "مستخدم النظام";
            lblCurrentUser.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCurrentUserTitle
            // 
            lblCurrentUserTitle.Dock = DockStyle.Top;
            lblCurrentUserTitle.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCurrentUserTitle.ForeColor = Color.DimGray;
            lblCurrentUserTitle.Location = new Point(0, 0);
            lblCurrentUserTitle.Name = "lblCurrentUserTitle";
            lblCurrentUserTitle.Padding = new Padding(0, 8, 0, 0);
            lblCurrentUserTitle.Size = new Size(180, 34);
            lblCurrentUserTitle.TabIndex = 0;
            lblCurrentUserTitle.Text = "المستخدم الحالي";
            lblCurrentUserTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblHeaderSubtitle
            // 
            lblHeaderSubtitle.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblHeaderSubtitle.ForeColor = Color.DimGray;
            lblHeaderSubtitle.Location = new Point(612, 82);
            lblHeaderSubtitle.Name = "lblHeaderSubtitle";
            lblHeaderSubtitle.Size = new Size(551, 65);
            lblHeaderSubtitle.TabIndex = 1;
            lblHeaderSubtitle.Text = "نظام قسط هو منصة ذكية لإدارة الطلاب والصفوف والأقساط والمدفوعات\r\nبكفاءة وسهولة من خلال واجهة موحدة.";
            // 
            // lblHeaderTitle
            // 
            lblHeaderTitle.Font = new Font("Adobe Naskh Medium", 24F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHeaderTitle.ForeColor = Color.FromArgb(30, 64, 175);
            lblHeaderTitle.Location = new Point(743, 5);
            lblHeaderTitle.Name = "lblHeaderTitle";
            lblHeaderTitle.Size = new Size(428, 64);
            lblHeaderTitle.TabIndex = 0;
            lblHeaderTitle.Text = "الواجهة الرئيسية";
            // 
            // panelContent
            // 
            panelContent.BackColor = Color.FromArgb(240, 245, 252);
            panelContent.Controls.Add(mainLayout);
            panelContent.Dock = DockStyle.Fill;
            panelContent.Location = new Point(0, 150);
            panelContent.Name = "panelContent";
            panelContent.Padding = new Padding(28, 24, 28, 24);
            panelContent.Size = new Size(1175, 571);
            panelContent.TabIndex = 1;
            // 
            // mainLayout
            // 
            mainLayout.ColumnCount = 1;
            mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mainLayout.Controls.Add(panelWelcome, 0, 0);
            mainLayout.Controls.Add(summaryLayout, 0, 1);
            mainLayout.Controls.Add(lblQuickAccessTitle, 0, 2);
            mainLayout.Controls.Add(quickActionsLayout, 0, 3);
            mainLayout.Controls.Add(panelFooter, 0, 4);
            mainLayout.Dock = DockStyle.Fill;
            mainLayout.Location = new Point(28, 24);
            mainLayout.Name = "mainLayout";
            mainLayout.RowCount = 5;
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 105F));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            mainLayout.Size = new Size(1119, 523);
            mainLayout.TabIndex = 0;
            // 
            // panelWelcome
            // 
            panelWelcome.BackColor = Color.White;
            panelWelcome.Controls.Add(label1);
            panelWelcome.Controls.Add(btnOpenActivityLog);
            panelWelcome.Controls.Add(btnOpenReports);
            panelWelcome.Controls.Add(btnOpenPaymentsManagement);
            panelWelcome.Controls.Add(btnOpenExpenses);
            panelWelcome.Controls.Add(btnOpenUsers);
            panelWelcome.Controls.Add(btnOpenPromotions);
            panelWelcome.Controls.Add(btnOpenSchoolInfo);
            panelWelcome.Controls.Add(btnOpenAcademicYears);
            panelWelcome.Controls.Add(lblWelcomeDescription);
            panelWelcome.Controls.Add(lblWelcomeTitle);
            panelWelcome.Dock = DockStyle.Fill;
            panelWelcome.Location = new Point(3, 3);
            panelWelcome.Name = "panelWelcome";
            panelWelcome.Padding = new Padding(26, 18, 26, 18);
            panelWelcome.Size = new Size(1113, 104);
            panelWelcome.TabIndex = 0;
            // 
            // label1
            // 
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Adobe Naskh Medium", 22.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.FromArgb(0, 192, 0);
            label1.Location = new Point(896, 8);
            label1.Name = "label1";
            label1.Size = new Size(83, 47);
            label1.TabIndex = 6;
            label1.Text = "قِسطْ";
            // 
            // lblWelcomeDescription
            // 
            lblWelcomeDescription.AutoSize = true;
            lblWelcomeDescription.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblWelcomeDescription.ForeColor = Color.FromArgb(90, 90, 90);
            lblWelcomeDescription.Location = new Point(704, 58);
            lblWelcomeDescription.Name = "lblWelcomeDescription";
            lblWelcomeDescription.Size = new Size(408, 28);
            lblWelcomeDescription.TabIndex = 1;
            lblWelcomeDescription.Text = "يمكنك من هنا إدارة الطلاب والصفوف والمدفوعات بسهولة.";
            // 
            // lblWelcomeTitle
            // 
            lblWelcomeTitle.Font = new Font("Adobe Naskh Medium", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblWelcomeTitle.ForeColor = Color.FromArgb(31, 41, 55);
            lblWelcomeTitle.Location = new Point(957, 8);
            lblWelcomeTitle.Name = "lblWelcomeTitle";
            lblWelcomeTitle.Size = new Size(155, 47);
            lblWelcomeTitle.TabIndex = 0;
            lblWelcomeTitle.Text = "مرحباً بك في";
            // 
            // summaryLayout
            // 
            summaryLayout.ColumnCount = 3;
            summaryLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333332F));
            summaryLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333332F));
            summaryLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.333332F));
            summaryLayout.Controls.Add(panelStudentsSummary, 0, 0);
            summaryLayout.Controls.Add(panelClassesSummary, 1, 0);
            summaryLayout.Controls.Add(panelPaymentMethodsSummary, 2, 0);
            summaryLayout.Dock = DockStyle.Fill;
            summaryLayout.Location = new Point(3, 113);
            summaryLayout.Name = "summaryLayout";
            summaryLayout.RowCount = 1;
            summaryLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            summaryLayout.Size = new Size(1113, 99);
            summaryLayout.TabIndex = 1;
            // 
            // panelStudentsSummary
            // 
            panelStudentsSummary.BackColor = Color.White;
            panelStudentsSummary.Controls.Add(lblStudentsCaption);
            panelStudentsSummary.Controls.Add(lblStudentsCount);
            panelStudentsSummary.Dock = DockStyle.Fill;
            panelStudentsSummary.Location = new Point(745, 3);
            panelStudentsSummary.Name = "panelStudentsSummary";
            panelStudentsSummary.Size = new Size(365, 93);
            panelStudentsSummary.TabIndex = 0;
            // 
            // lblStudentsCaption
            // 
            lblStudentsCaption.Dock = DockStyle.Top;
            lblStudentsCaption.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblStudentsCaption.ForeColor = Color.DimGray;
            lblStudentsCaption.Location = new Point(0, 52);
            lblStudentsCaption.Name = "lblStudentsCaption";
            lblStudentsCaption.Size = new Size(365, 31);
            lblStudentsCaption.TabIndex = 1;
            lblStudentsCaption.Text = "عدد الطلاب المسجلين";
            lblStudentsCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblStudentsCount
            // 
            lblStudentsCount.Dock = DockStyle.Top;
            lblStudentsCount.Font = new Font("Adobe Naskh Medium", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStudentsCount.ForeColor = Color.FromArgb(37, 99, 235);
            lblStudentsCount.Location = new Point(0, 0);
            lblStudentsCount.Name = "lblStudentsCount";
            lblStudentsCount.Padding = new Padding(0, 8, 0, 0);
            lblStudentsCount.Size = new Size(365, 52);
            lblStudentsCount.TabIndex = 0;
            lblStudentsCount.Text = "0";
            lblStudentsCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelClassesSummary
            // 
            panelClassesSummary.BackColor = Color.White;
            panelClassesSummary.Controls.Add(lblClassesCaption);
            panelClassesSummary.Controls.Add(lblClassesCount);
            panelClassesSummary.Dock = DockStyle.Fill;
            panelClassesSummary.Location = new Point(374, 3);
            panelClassesSummary.Name = "panelClassesSummary";
            panelClassesSummary.Size = new Size(365, 93);
            panelClassesSummary.TabIndex = 1;
            // 
            // lblClassesCaption
            // 
            lblClassesCaption.Dock = DockStyle.Top;
            lblClassesCaption.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblClassesCaption.ForeColor = Color.DimGray;
            lblClassesCaption.Location = new Point(0, 52);
            lblClassesCaption.Name = "lblClassesCaption";
            lblClassesCaption.Size = new Size(365, 31);
            lblClassesCaption.TabIndex = 1;
            lblClassesCaption.Text = "عدد الصفوف الدراسية";
            lblClassesCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblClassesCount
            // 
            lblClassesCount.Dock = DockStyle.Top;
            lblClassesCount.Font = new Font("Adobe Naskh Medium", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblClassesCount.ForeColor = Color.FromArgb(8, 145, 178);
            lblClassesCount.Location = new Point(0, 0);
            lblClassesCount.Name = "lblClassesCount";
            lblClassesCount.Padding = new Padding(0, 8, 0, 0);
            lblClassesCount.Size = new Size(365, 52);
            lblClassesCount.TabIndex = 0;
            lblClassesCount.Text = "0";
            lblClassesCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelPaymentMethodsSummary
            // 
            panelPaymentMethodsSummary.BackColor = Color.White;
            panelPaymentMethodsSummary.Controls.Add(lblPaymentMethodsCaption);
            panelPaymentMethodsSummary.Controls.Add(lblPaymentMethodsCount);
            panelPaymentMethodsSummary.Dock = DockStyle.Fill;
            panelPaymentMethodsSummary.Location = new Point(3, 3);
            panelPaymentMethodsSummary.Name = "panelPaymentMethodsSummary";
            panelPaymentMethodsSummary.Size = new Size(365, 93);
            panelPaymentMethodsSummary.TabIndex = 2;
            // 
            // lblPaymentMethodsCaption
            // 
            lblPaymentMethodsCaption.Dock = DockStyle.Top;
            lblPaymentMethodsCaption.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPaymentMethodsCaption.ForeColor = Color.DimGray;
            lblPaymentMethodsCaption.Location = new Point(0, 52);
            lblPaymentMethodsCaption.Name = "lblPaymentMethodsCaption";
            lblPaymentMethodsCaption.Size = new Size(365, 31);
            lblPaymentMethodsCaption.TabIndex = 1;
            lblPaymentMethodsCaption.Text = "طرق الدفع النشطة";
            lblPaymentMethodsCaption.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPaymentMethodsCount
            // 
            lblPaymentMethodsCount.Dock = DockStyle.Top;
            lblPaymentMethodsCount.Font = new Font("Adobe Naskh Medium", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPaymentMethodsCount.ForeColor = Color.FromArgb(22, 163, 74);
            lblPaymentMethodsCount.Location = new Point(0, 0);
            lblPaymentMethodsCount.Name = "lblPaymentMethodsCount";
            lblPaymentMethodsCount.Padding = new Padding(0, 8, 0, 0);
            lblPaymentMethodsCount.Size = new Size(365, 52);
            lblPaymentMethodsCount.TabIndex = 0;
            lblPaymentMethodsCount.Text = "0";
            lblPaymentMethodsCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblQuickAccessTitle
            // 
            lblQuickAccessTitle.Anchor = AnchorStyles.Left;
            lblQuickAccessTitle.Font = new Font("Adobe Naskh Medium", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblQuickAccessTitle.ForeColor = Color.FromArgb(31, 41, 55);
            lblQuickAccessTitle.Location = new Point(856, 215);
            lblQuickAccessTitle.Name = "lblQuickAccessTitle";
            lblQuickAccessTitle.Size = new Size(260, 42);
            lblQuickAccessTitle.TabIndex = 2;
            lblQuickAccessTitle.Text = "الوصول السريع";
            lblQuickAccessTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // quickActionsLayout
            // 
            quickActionsLayout.ColumnCount = 2;
            quickActionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            quickActionsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            quickActionsLayout.Controls.Add(panelStudentsCard, 0, 0);
            quickActionsLayout.Controls.Add(panelClassesCard, 1, 0);
            quickActionsLayout.Controls.Add(panelPaymentsCard, 0, 1);
            quickActionsLayout.Controls.Add(panelPaymentMethodsCard, 1, 1);
            quickActionsLayout.Dock = DockStyle.Fill;
            quickActionsLayout.Location = new Point(3, 260);
            quickActionsLayout.Name = "quickActionsLayout";
            quickActionsLayout.RowCount = 2;
            quickActionsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            quickActionsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            quickActionsLayout.Size = new Size(1113, 196);
            quickActionsLayout.TabIndex = 3;
            // 
            // panelStudentsCard
            // 
            panelStudentsCard.BackColor = Color.White;
            panelStudentsCard.Controls.Add(btnOpenStudents);
            panelStudentsCard.Controls.Add(lblStudentsCardDescription);
            panelStudentsCard.Controls.Add(lblStudentsCardTitle);
            panelStudentsCard.Dock = DockStyle.Fill;
            panelStudentsCard.Location = new Point(560, 3);
            panelStudentsCard.Name = "panelStudentsCard";
            panelStudentsCard.Padding = new Padding(22, 16, 22, 16);
            panelStudentsCard.Size = new Size(550, 92);
            panelStudentsCard.TabIndex = 0;
            // 
            // lblStudentsCardDescription
            // 
            lblStudentsCardDescription.Font = new Font("29LT Riwaya", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblStudentsCardDescription.ForeColor = Color.DimGray;
            lblStudentsCardDescription.Location = new Point(191, 47);
            lblStudentsCardDescription.Name = "lblStudentsCardDescription";
            lblStudentsCardDescription.Size = new Size(354, 27);
            lblStudentsCardDescription.TabIndex = 1;
            lblStudentsCardDescription.Text = "إضافة الطلاب وتعديلهم والبحث في سجلاتهم.";
            // 
            // lblStudentsCardTitle
            // 
            lblStudentsCardTitle.Font = new Font("Adobe Naskh Medium", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStudentsCardTitle.ForeColor = Color.FromArgb(31, 41, 55);
            lblStudentsCardTitle.Location = new Point(279, 3);
            lblStudentsCardTitle.Name = "lblStudentsCardTitle";
            lblStudentsCardTitle.Size = new Size(266, 36);
            lblStudentsCardTitle.TabIndex = 0;
            lblStudentsCardTitle.Text = "إدارة الطلاب";
            // 
            // panelClassesCard
            // 
            panelClassesCard.BackColor = Color.White;
            panelClassesCard.Controls.Add(btnOpenClasses);
            panelClassesCard.Controls.Add(lblClassesCardDescription);
            panelClassesCard.Controls.Add(lblClassesCardTitle);
            panelClassesCard.Dock = DockStyle.Fill;
            panelClassesCard.Location = new Point(3, 3);
            panelClassesCard.Name = "panelClassesCard";
            panelClassesCard.Padding = new Padding(22, 16, 22, 16);
            panelClassesCard.Size = new Size(551, 92);
            panelClassesCard.TabIndex = 1;
            // 
            // lblClassesCardDescription
            // 
            lblClassesCardDescription.Font = new Font("29LT Riwaya", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblClassesCardDescription.ForeColor = Color.DimGray;
            lblClassesCardDescription.Location = new Point(167, 47);
            lblClassesCardDescription.Name = "lblClassesCardDescription";
            lblClassesCardDescription.Size = new Size(380, 27);
            lblClassesCardDescription.TabIndex = 1;
            lblClassesCardDescription.Text = "تنظيم الصفوف والرسوم وعدد الأقساط لكل صف.";
            // 
            // lblClassesCardTitle
            // 
            lblClassesCardTitle.Font = new Font("Adobe Naskh Medium", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblClassesCardTitle.ForeColor = Color.FromArgb(31, 41, 55);
            lblClassesCardTitle.Location = new Point(281, 4);
            lblClassesCardTitle.Name = "lblClassesCardTitle";
            lblClassesCardTitle.Size = new Size(266, 36);
            lblClassesCardTitle.TabIndex = 0;
            lblClassesCardTitle.Text = "الصفوف الدراسية";
            // 
            // panelPaymentsCard
            // 
            panelPaymentsCard.BackColor = Color.White;
            panelPaymentsCard.Controls.Add(btnOpenPayments);
            panelPaymentsCard.Controls.Add(lblPaymentsCardDescription);
            panelPaymentsCard.Controls.Add(lblPaymentsCardTitle);
            panelPaymentsCard.Dock = DockStyle.Fill;
            panelPaymentsCard.Location = new Point(560, 101);
            panelPaymentsCard.Name = "panelPaymentsCard";
            panelPaymentsCard.Padding = new Padding(22, 16, 22, 16);
            panelPaymentsCard.Size = new Size(550, 92);
            panelPaymentsCard.TabIndex = 2;
            // 
            // lblPaymentsCardDescription
            // 
            lblPaymentsCardDescription.Font = new Font("29LT Riwaya", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPaymentsCardDescription.ForeColor = Color.DimGray;
            lblPaymentsCardDescription.Location = new Point(177, 47);
            lblPaymentsCardDescription.Name = "lblPaymentsCardDescription";
            lblPaymentsCardDescription.Size = new Size(370, 27);
            lblPaymentsCardDescription.TabIndex = 1;
            lblPaymentsCardDescription.Text = "تنفيذ عمليات الدفع ومتابعة الرصيد المتبقي.";
            // 
            // lblPaymentsCardTitle
            // 
            lblPaymentsCardTitle.Font = new Font("Adobe Naskh Medium", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPaymentsCardTitle.ForeColor = Color.FromArgb(31, 41, 55);
            lblPaymentsCardTitle.Location = new Point(283, 3);
            lblPaymentsCardTitle.Name = "lblPaymentsCardTitle";
            lblPaymentsCardTitle.Size = new Size(263, 44);
            lblPaymentsCardTitle.TabIndex = 0;
            lblPaymentsCardTitle.Text = "شاشة الدفع";
            // 
            // panelPaymentMethodsCard
            // 
            panelPaymentMethodsCard.BackColor = Color.White;
            panelPaymentMethodsCard.Controls.Add(btnOpenPaymentMethods);
            panelPaymentMethodsCard.Controls.Add(lblPaymentMethodsCardDescription);
            panelPaymentMethodsCard.Controls.Add(lblPaymentMethodsCardTitle);
            panelPaymentMethodsCard.Dock = DockStyle.Fill;
            panelPaymentMethodsCard.Location = new Point(3, 101);
            panelPaymentMethodsCard.Name = "panelPaymentMethodsCard";
            panelPaymentMethodsCard.Padding = new Padding(22, 16, 22, 16);
            panelPaymentMethodsCard.Size = new Size(551, 92);
            panelPaymentMethodsCard.TabIndex = 3;
            // 
            // lblPaymentMethodsCardDescription
            // 
            lblPaymentMethodsCardDescription.Font = new Font("29LT Riwaya", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPaymentMethodsCardDescription.ForeColor = Color.DimGray;
            lblPaymentMethodsCardDescription.Location = new Point(147, 47);
            lblPaymentMethodsCardDescription.Name = "lblPaymentMethodsCardDescription";
            lblPaymentMethodsCardDescription.Size = new Size(403, 27);
            lblPaymentMethodsCardDescription.TabIndex = 1;
            lblPaymentMethodsCardDescription.Text = "إدارة طرق الدفع وتفعيل الخيارات المناسبة للعمل.";
            // 
            // lblPaymentMethodsCardTitle
            // 
            lblPaymentMethodsCardTitle.Font = new Font("Adobe Naskh Medium", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPaymentMethodsCardTitle.ForeColor = Color.FromArgb(31, 41, 55);
            lblPaymentMethodsCardTitle.Location = new Point(284, 4);
            lblPaymentMethodsCardTitle.Name = "lblPaymentMethodsCardTitle";
            lblPaymentMethodsCardTitle.Size = new Size(266, 43);
            lblPaymentMethodsCardTitle.TabIndex = 0;
            lblPaymentMethodsCardTitle.Text = "طرق الدفع";
            // 
            // panelFooter
            // 
            panelFooter.BackColor = Color.White;
            panelFooter.Controls.Add(btnClose);
            panelFooter.Controls.Add(btnSupport);
            panelFooter.Controls.Add(btnAbout);
            panelFooter.Controls.Add(btnRestoreBackup);
            panelFooter.Controls.Add(btnCreateBackup);
            panelFooter.Controls.Add(lblFooterHint);
            panelFooter.Dock = DockStyle.Fill;
            panelFooter.Location = new Point(3, 462);
            panelFooter.Name = "panelFooter";
            panelFooter.Padding = new Padding(22, 10, 22, 10);
            panelFooter.Size = new Size(1113, 58);
            panelFooter.TabIndex = 4;
            // 
            // btnClose
            // 
            btnClose.BackColor = Color.FromArgb(241, 245, 249);
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnClose.ForeColor = Color.FromArgb(31, 41, 55);
            btnClose.Image = Tornevex.Properties.Resources.power;
            btnClose.Location = new Point(21, 10);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(45, 40);
            btnClose.TabIndex = 1;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // btnSupport
            // 
            btnSupport.BackColor = Color.FromArgb(220, 252, 231);
            btnSupport.Cursor = Cursors.Hand;
            btnSupport.FlatAppearance.BorderSize = 0;
            btnSupport.FlatStyle = FlatStyle.Flat;
            btnSupport.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnSupport.ForeColor = Color.FromArgb(21, 128, 61);
            btnSupport.Image = Tornevex.Properties.Resources.whatsapp;
            btnSupport.Location = new Point(222, 10);
            btnSupport.Name = "btnSupport";
            btnSupport.Size = new Size(45, 40);
            btnSupport.TabIndex = 5;
            btnSupport.UseVisualStyleBackColor = false;
            // 
            // btnAbout
            // 
            btnAbout.BackColor = Color.FromArgb(224, 242, 254);
            btnAbout.Cursor = Cursors.Hand;
            btnAbout.FlatAppearance.BorderSize = 0;
            btnAbout.FlatStyle = FlatStyle.Flat;
            btnAbout.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAbout.ForeColor = Color.FromArgb(3, 105, 161);
            btnAbout.Image = Tornevex.Properties.Resources.info;
            btnAbout.Location = new Point(171, 10);
            btnAbout.Name = "btnAbout";
            btnAbout.Size = new Size(45, 40);
            btnAbout.TabIndex = 4;
            btnAbout.UseVisualStyleBackColor = false;
            // 
            // btnRestoreBackup
            // 
            btnRestoreBackup.BackColor = Color.FromArgb(254, 242, 242);
            btnRestoreBackup.Cursor = Cursors.Hand;
            btnRestoreBackup.FlatAppearance.BorderSize = 0;
            btnRestoreBackup.FlatStyle = FlatStyle.Flat;
            btnRestoreBackup.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnRestoreBackup.ForeColor = Color.FromArgb(185, 28, 28);
            btnRestoreBackup.Image = Tornevex.Properties.Resources.system_restore;
            btnRestoreBackup.Location = new Point(69, 10);
            btnRestoreBackup.Name = "btnRestoreBackup";
            btnRestoreBackup.Size = new Size(45, 40);
            btnRestoreBackup.TabIndex = 2;
            btnRestoreBackup.UseVisualStyleBackColor = false;
            // 
            // btnCreateBackup
            // 
            btnCreateBackup.BackColor = Color.FromArgb(236, 253, 245);
            btnCreateBackup.Cursor = Cursors.Hand;
            btnCreateBackup.FlatAppearance.BorderSize = 0;
            btnCreateBackup.FlatStyle = FlatStyle.Flat;
            btnCreateBackup.Font = new Font("29LT Riwaya", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCreateBackup.ForeColor = Color.FromArgb(21, 128, 61);
            btnCreateBackup.Image = Tornevex.Properties.Resources.file_backup;
            btnCreateBackup.Location = new Point(120, 10);
            btnCreateBackup.Name = "btnCreateBackup";
            btnCreateBackup.Size = new Size(45, 40);
            btnCreateBackup.TabIndex = 3;
            btnCreateBackup.UseVisualStyleBackColor = false;
            // 
            // lblFooterHint
            // 
            lblFooterHint.Anchor = AnchorStyles.Left;
            lblFooterHint.Font = new Font("29LT Riwaya", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFooterHint.ForeColor = Color.DimGray;
            lblFooterHint.Location = new Point(477, 16);
            lblFooterHint.Name = "lblFooterHint";
            lblFooterHint.Size = new Size(626, 27);
            lblFooterHint.TabIndex = 0;
            lblFooterHint.Text = "تم تصميم هذه الشاشة لتقليل عدد الخطوات وتسريع الوصول.";
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 245, 252);
            ClientSize = new Size(1175, 721);
            Controls.Add(panelContent);
            Controls.Add(panelHeader);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon?)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimumSize = new Size(1100, 760);
            Name = "MainForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "الواجهة الرئيسية";
            panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panelDateCard.ResumeLayout(false);
            panelUserCard.ResumeLayout(false);
            panelContent.ResumeLayout(false);
            mainLayout.ResumeLayout(false);
            panelWelcome.ResumeLayout(false);
            panelWelcome.PerformLayout();
            summaryLayout.ResumeLayout(false);
            panelStudentsSummary.ResumeLayout(false);
            panelClassesSummary.ResumeLayout(false);
            panelPaymentMethodsSummary.ResumeLayout(false);
            quickActionsLayout.ResumeLayout(false);
            panelStudentsCard.ResumeLayout(false);
            panelClassesCard.ResumeLayout(false);
            panelPaymentsCard.ResumeLayout(false);
            panelPaymentMethodsCard.ResumeLayout(false);
            panelFooter.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
