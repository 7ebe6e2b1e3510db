/*
 * Lets a user pick a student, see that student's installments in a grid colored by status together
 * with the remaining balance, and record a payment with a chosen method and a typed amount. The
 * constructor builds the controls, defines the grid columns, attaches handlers and then fills the
 * student and method lists. Choosing a student reloads the grid and balance through
 * RefreshStudentFinancialData. BtnPay_Click checks the inputs, calls the payment service,
 * refreshes the data and, if the user agrees, builds a ReceiptData from school, student and
 * session details for ReceiptPrintService.
 */
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Microsoft.VisualBasic;
using Tornevex.Helpers;
using Tornevex.Models;
using Tornevex.Services;
using Tornevex.DAL.Entities;

namespace Tornevex.UI
{
    public partial class PaymentForm : Form
    {
        /// <summary>
        /// Each form instance creates its own service objects; none are passed in from outside.
        /// </summary>
        private readonly StudentService _studentService = new StudentService();
        private readonly PaymentMethodService _paymentMethodService = new PaymentMethodService();
        private readonly PaymentService _paymentService = new PaymentService();
        private readonly SchoolInfoService _schoolInfoService = new SchoolInfoService();
        private readonly PrintDocument _receiptPrintDocument = new PrintDocument();
        private const string ReceiptReportRelativePath = @"Files\Receipt.rdlc";
        /// <summary>
        /// Null whenever no receipt streams are held; DisposeReceiptStreams disposes each stream,
        /// sets this back to null and resets the page index.
        /// </summary>
        private List<Stream>? _receiptStreams;
        private int _currentReceiptPageIndex;

        /// <summary>
        /// ConfigureGrid must run before LoadStudents, because with AutoGenerateColumns off the
        /// empty installment list needs the hand-built columns already in place. BindEvents also
        /// runs first, so the SelectedIndexChanged handler is already attached while LoadStudents
        /// binds the list and then clears the selection.
        /// </summary>
        public PaymentForm()
        {
            InitializeComponent();
            ConfigureGrid();
            BindEvents();
            LoadStudents();
            LoadPaymentMethods();
        }
        /// <summary>
        /// Matches on the exact Arabic status texts that MapToInstallmentPaymentItem produces, so
        /// the strings in both methods must stay identical. The unknown-status text falls through
        /// to the grid's default back color, and rows not bound to an InstallmentPaymentItem keep
        /// their style unchanged.
        /// </summary>
        private void dataGridView1_RowPrePaint(object? sender, DataGridViewRowPrePaintEventArgs e)
        {
            var row = dataGridView1.Rows[e.RowIndex];

            if (row.DataBoundItem is not InstallmentPaymentItem item)
                return;

            row.DefaultCellStyle.BackColor = item.StatusText switch
            {
                "غير مدفوع" => Color.LightPink,
                "مدفوع جزئياً" => Color.LightYellow,
                "مكتمل" => Color.LightGreen,
                _ => dataGridView1.DefaultCellStyle.BackColor
            };
        }

        /// <summary>
        /// Only the seven columns defined here appear, each bound by DataPropertyName to an
        /// InstallmentPaymentItem property. EnrollmentID is filled by the mapper but gets no
        /// column.
        /// </summary>
        private void ConfigureGrid()
        {
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;

            // حجم الخط العام للجدول + العناوين أكبر
            Font normalFont = new Font("29LT Riwaya", 12f, FontStyle.Regular);
            Font headerFont = new Font("29LT Riwaya", 14f, FontStyle.Regular);

            dataGridView1.DefaultCellStyle.Font = normalFont;
            dataGridView1.RowsDefaultCellStyle.Font = normalFont;
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = normalFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = normalFont;

            // عناوين الأعمدة - أكبر من الخلايا
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;

            // Removes any existing columns, so the grid ends up holding exactly the columns added
            // below.
            dataGridView1.Columns.Clear();

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "InstallmentID",
                HeaderText = "رقم القسط",
                Width = 90
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "AcademicYearName",
                HeaderText = "السنة الدراسية",
                Width = 150
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "DueDate",
                HeaderText = "تاريخ الاستحقاق",
                Width = 145
            });

            // N2 shows two decimals with group separators in the current culture; for example,
            // 1500 appears as "1,500.00" under en-US.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Amount",
                HeaderText = "قيمة القسط",
                Width = 130,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N2" }
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "PaidAmount",
                HeaderText = "المدفوع",
                Width = 130,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N2" }
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "RemainingAmount",
                HeaderText = "المتبقي",
                Width = 130,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N2" }
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "StatusText",
                HeaderText = "الحالة",
                Width = 140
            });
        }
        /// <summary>
        /// The student handler is attached here rather than in the designer, so it only fires from
        /// the moment this method runs.
        /// </summary>
        private void BindEvents()
        {
            cbStudent.SelectedIndexChanged += CbStudent_SelectedIndexChanged;
            txtAmount.KeyPress += Amount_KeyPress;
            _receiptPrintDocument.OriginAtMargins = true;
            _receiptPrintDocument.DefaultPageSettings.Landscape = true;
            _receiptPrintDocument.EndPrint += ReceiptPrintDocument_EndPrint;
        }

        /// <summary>
        /// The list is sorted by FullName before binding. DisplayMember and ValueMember are set
        /// before DataSource so the binding uses them, which makes SelectedValue an int ID. Setting
        /// the index to -1 leaves no student chosen, and the grid and balance are reset to match.
        /// </summary>
        private void LoadStudents()
        {
            var students = _studentService
                .GetAll()
                .OrderBy(s => s.FullName)
                .ToList();

            cbStudent.DisplayMember = nameof(Models.StudentListItem.FullName);
            cbStudent.ValueMember = nameof(Models.StudentListItem.StudentID);
            cbStudent.DataSource = students;
            cbStudent.SelectedIndex = -1;

            dataGridView1.DataSource = new BindingList<InstallmentPaymentItem>([]);
            txtRemainingBalance.Text = "0.00";
        }

        /// <summary>
        /// Selects the first method whenever any exist. With an empty list the index stays -1, and
        /// BtnPay_Click then rejects the payment.
        /// </summary>
        private void LoadPaymentMethods()
        {
            var methods = _paymentMethodService.GetAll(false).ToList();

            cbPaymentMethod.DisplayMember = nameof(Tornevex.Models.PaymentMethod.MethodName);
            cbPaymentMethod.ValueMember = nameof(Tornevex.Models.PaymentMethod.PaymentMethodID);
            cbPaymentMethod.DataSource = methods;
            cbPaymentMethod.SelectedIndex = methods.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// SelectedValue is not an int when nothing is selected, and any ID of zero or less is also
        /// treated as no student. Both cases clear the grid and balance instead of querying the
        /// service.
        /// </summary>
        private void CbStudent_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (cbStudent.SelectedValue is not int studentId || studentId <= 0)
            {
                dataGridView1.DataSource = new BindingList<InstallmentPaymentItem>([]);
                txtRemainingBalance.Text = "0.00";
                return;
            }

            RefreshStudentFinancialData(studentId);
        }

        /// <summary>
        /// The grid rows and the balance come from two separate service calls. The balance is
        /// written as an N2 string, and BtnPay_Click later parses that text back for the receipt.
        /// ClearSelection leaves no row highlighted after rebinding.
        /// </summary>
        private void RefreshStudentFinancialData(int studentId)
        {
            var installments = _paymentService.GetInstallments(studentId)
                .Select(MapToInstallmentPaymentItem)
                .ToList();

            dataGridView1.DataSource = new BindingList<InstallmentPaymentItem>(installments);

            var remainingBalance = _paymentService.GetRemainingBalance(studentId);
            txtRemainingBalance.Text = remainingBalance.ToString("N2");

            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// The remaining amount is rounded to two decimals and floored at zero. Amount 500 with
        /// PaidAmount 650 gives -150, shown as 0. Amount 500 with PaidAmount 199.999 gives 300.001,
        /// shown as 300. Status codes other than 0, 1 or 2 map to the unknown text.
        /// </summary>
        private static InstallmentPaymentItem MapToInstallmentPaymentItem(Installment installment)
        {
            var remainingAmount = Math.Max(0, Math.Round(installment.Amount - installment.PaidAmount, 2));

            return new InstallmentPaymentItem
            {
                InstallmentID = installment.InstallmentID,
                EnrollmentID = installment.EnrollmentID,
                DueDate = installment.DueDate,
                AcademicYearName = string.IsNullOrWhiteSpace(installment.AcademicYearName)
                    ? "غير محددة"
                    : installment.AcademicYearName,
                Amount = installment.Amount,
                PaidAmount = installment.PaidAmount,
                RemainingAmount = remainingAmount,
                StatusText = installment.Status switch
                {
                    0 => "غير مدفوع",
                    1 => "مدفوع جزئياً",
                    2 => "مكتمل",
                    _ => "غير معروف"
                }
            };
        }

        /// <summary>
        /// Checks run in order: student, then method, then amount. The first failure shows a
        /// warning, focuses that control and stops. txtAmount is cleared only after a successful
        /// payment; if Pay or the refresh throws, the message is shown and the typed amount stays
        /// for another try.
        /// </summary>
        private void BtnPay_Click(object? sender, EventArgs e)
        {
            if (cbStudent.SelectedValue is not int studentId || studentId <= 0)
            {
                MessageBox.Show("يرجى اختيار الطالب.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbStudent.Focus();
                return;
            }

            if (cbPaymentMethod.SelectedValue is not int paymentMethodId || paymentMethodId <= 0)
            {
                MessageBox.Show("يرجى اختيار طريقة الدفع.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbPaymentMethod.Focus();
                return;
            }

            if (!TryParseAmount(txtAmount.Text, out var paidAmount) || paidAmount <= 0)
            {
                MessageBox.Show("يرجى إدخال مبلغ صحيح.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAmount.Focus();
                return;
            }

            try
            {
                _paymentService.Pay(studentId, paidAmount, paymentMethodId);
                var studentName = cbStudent.Text;
                var paymentMethodName = cbPaymentMethod.Text;
                RefreshStudentFinancialData(studentId);

                // Reads back the balance the refresh just wrote; under en-US, "1,250.50" parses as
                // 1250.5. If the text cannot be parsed, the receipt shows 0.
                var remainingBalance = TryParseAmount(txtRemainingBalance.Text, out var parsedRemaining)
                    ? parsedRemaining
                    : 0;

                var printDialogResult = MessageBox.Show(
                    "تم تنفيذ عملية الدفع بنجاح. هل تريد طباعة إيصال الدفع؟",
                    "طباعة الإيصال",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);

                if (printDialogResult == DialogResult.Yes)
                {
                    PrintReceipt(studentName, paidAmount, paymentMethodName, remainingBalance);
                }

                txtAmount.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The payment is already recorded by the time this runs, so every failure here only shows
        /// a warning. With no installed printer it returns before any receipt data is built.
        /// </summary>
        private void PrintReceipt(string studentName, double amount, string paymentMethodName, double remainingBalance)
        {
            var installedPrinters = PrinterSettings.InstalledPrinters;
            if (installedPrinters.Count == 0)
            {
                MessageBox.Show("تم تنفيذ الدفع ولكن لا توجد طابعة مثبتة لطباعة الإيصال.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var schoolInfo = _schoolInfoService.Get();
            // Falls back to the mobile number when the phone number is blank.
            var resolvedSchoolPhone = !string.IsNullOrWhiteSpace(schoolInfo.PhoneNumber)
                ? schoolInfo.PhoneNumber
                : schoolInfo.MobileNumber;

            // If the selected item is not a StudentListItem, the class and year stay empty strings
            // rather than taking the placeholder text.
            var selectedStudent = cbStudent.SelectedItem as StudentListItem;
            var studentClassName = string.Empty;
            var studentAcademicYearName = string.Empty;

            if (selectedStudent is not null)
            {
                studentClassName = string.IsNullOrWhiteSpace(selectedStudent.ClassName)
                    ? "غير محدد"
                    : selectedStudent.ClassName;

                studentAcademicYearName = string.IsNullOrWhiteSpace(selectedStudent.AcademicYearName)
                    ? "غير محدد"
                    : selectedStudent.AcademicYearName;
            }

            // TotalBalance restores the balance as it was before this payment: a remaining balance
            // of 300 after paying 200 gives 500. UserId prefers the username, then the numeric
            // UserID as invariant text, then an empty string.
            var receiptData = new Tornevex.Models.ReceiptData
            {
                SchoolName = schoolInfo.SchoolName,
                SchoolPhone = resolvedSchoolPhone,
                StudentName = studentName,
                Description = $"وذلك عن الصف: {studentClassName} - للسنة الدراسية: {studentAcademicYearName}",
                Amount = amount,
                AmountString = LibyanCurrencyHelper.ToWords(amount),
                TotalBalance = remainingBalance + amount,
                RemainingBalance = remainingBalance,
                PaymentMethodName = paymentMethodName,
                PaymentDate = DateTime.Now,
                UserId = Session.CurrentUser?.Username ?? Session.CurrentUser?.UserID.ToString(CultureInfo.InvariantCulture) ?? string.Empty,
                ReceiptTitle = "إيصال قبض",
                HideBalances = false
            };

            try
            {
                ReceiptPrintService.Print(receiptData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    $"تم تنفيذ الدفع ولكن تعذرت طباعة الإيصال.\n{ex.Message}",
                    "تنبيه",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs whether printing succeeded or threw, so receipt streams are never kept past
                // this call.
                DisposeReceiptStreams();
            }
        }

        private void ReceiptPrintDocument_EndPrint(object? sender, PrintEventArgs e)
        {
            DisposeReceiptStreams();
        }

        /// <summary>
        /// Returns at once when no streams are held, so calling it again after a reset does
        /// nothing.
        /// </summary>
        private void DisposeReceiptStreams()
        {
            if (_receiptStreams is null)
                return;

            foreach (var stream in _receiptStreams)
            {
                stream.Dispose();
            }

            _receiptStreams = null;
            _currentReceiptPageIndex = 0;
        }

        /// <summary>
        /// Tries the current culture first when the text holds its decimal separator, as the N2
        /// texts do, then treats a comma as the decimal point under the invariant culture, so the
        /// one separator that Amount_KeyPress lets through is never read as a thousands separator.
        /// Null or blank input fails both attempts and returns false.
        /// </summary>
        private static bool TryParseAmount(string? value, out double amount)
        {
            var normalized = value?.Trim() ?? string.Empty;

            if (normalized.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) &&
                double.TryParse(normalized, NumberStyles.Number, CultureInfo.CurrentCulture, out amount))
                return true;

            // Under en-US, "12,5" does not contain ".", so it becomes "12.5" here and parses as
            // 12.5.
            normalized = normalized.Replace(',', '.');

            return double.TryParse(normalized, NumberStyles.Number, CultureInfo.InvariantCulture, out amount);
        }
        /// <summary>
        /// Setting Handled drops the typed character. Control keys and digits pass through. A
        /// single separator is allowed, either '.' or ',', and only when the text holds neither
        /// yet. Every other character, including a minus sign, is rejected, so negative amounts
        /// cannot be typed.
        /// </summary>
        private void Amount_KeyPress(object? sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;

            if (char.IsDigit(e.KeyChar))
                return;

            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if (txtAmount.Text.Contains('.') || txtAmount.Text.Contains(','))
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
