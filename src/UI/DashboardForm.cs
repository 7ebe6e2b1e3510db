/*
 * Shows one student's fees, paid and remaining totals, an installment count summary and a
 * colour-coded installment grid, and lets the user change the selected installment's due date. The
 * constructor stores the student id, builds the designer controls, configures grid columns, wires
 * events and loads data. LoadDashboard reads from the two services and ApplyDashboard writes the
 * results to the controls. After every load the selection is cleared, so SyncSelectedInstallment
 * resets the date picker and disables the update button. A click on the update button sends the
 * picked date to the dashboard service and reloads the whole view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Tornevex.Models;
using Tornevex.Services;

namespace Tornevex.UI
{
    public partial class DashboardForm : Form
    {
        /// <summary>
        /// Null when the parameterless constructor is used; LoadDashboard and the click handler
        /// treat null and any value of zero or less the same way.
        /// </summary>
        private readonly int? _studentId;
        private readonly StudentService _studentService = new StudentService();
        private readonly DashboardService _dashboardService = new DashboardService();

        /// <summary>
        /// Opens with no student, so LoadDashboard takes the ClearDashboard path and every figure
        /// shows zero.
        /// </summary>
        public DashboardForm()
            : this(null)
        {
        }

        /// <summary>
        /// The cast to int? selects the private constructor; without it the call would resolve to
        /// this constructor itself.
        /// </summary>
        public DashboardForm(int studentId)
            : this((int?)studentId)
        {
        }

        private DashboardForm(int? studentId)
        {
            _studentId = studentId;
            // Controls must exist before ConfigureGrid, BindEvents and LoadDashboard touch them.
            InitializeComponent();
            ConfigureGrid();
            BindEvents();
            LoadDashboard();
        }

        private void ConfigureGrid()
        {
            // With generation off, the grid shows only the seven columns added below, each bound
            // by DataPropertyName to an InstallmentPaymentItem property.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;

            // The same cell font is set on every row-level style so that no row takes the form's
            // Segoe UI font.
            var cellFont = new System.Drawing.Font("29LT Riwaya", 12F, System.Drawing.FontStyle.Regular);
            var headerFont = new System.Drawing.Font("29LT Riwaya", 14F, System.Drawing.FontStyle.Regular);

            dataGridView1.DefaultCellStyle.Font = cellFont;
            dataGridView1.RowsDefaultCellStyle.Font = cellFont;
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = cellFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = cellFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;

            // Cleared first so the grid holds just these columns even if the designer added some.
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(InstallmentPaymentItem.InstallmentID),
                HeaderText = "رقم القسط",
                Width = 110
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(InstallmentPaymentItem.AcademicYearName),
                HeaderText = "السنة الدراسية",
                Width = 170
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(InstallmentPaymentItem.DueDate),
                HeaderText = "تاريخ الاستحقاق",
                Width = 160
            });
            // N2 shows two decimals with group separators, e.g. 1500 becomes "1,500.00" under a
            // culture using comma and dot.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(InstallmentPaymentItem.Amount),
                HeaderText = "قيمة القسط",
                Width = 160,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N2" }
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(InstallmentPaymentItem.PaidAmount),
                HeaderText = "المدفوع",
                Width = 160,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N2" }
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(InstallmentPaymentItem.RemainingAmount),
                HeaderText = "المتبقي",
                Width = 160,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N2" }
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(InstallmentPaymentItem.StatusText),
                HeaderText = "الحالة",
                Width = 190
            });
        }

        private void BindEvents()
        {
            dataGridView1.RowPrePaint += DataGridView1_RowPrePaint;
            dataGridView1.SelectionChanged += DataGridView1_SelectionChanged;
            btnUpdateDueDate.Click += BtnUpdateDueDate_Click;
        }

        private void DataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            SyncSelectedInstallment();
        }

        private void SyncSelectedInstallment()
        {
            // A null current row and a row bound to something other than an InstallmentPaymentItem
            // both take the reset branch.
            var installment = dataGridView1.CurrentRow?.DataBoundItem as InstallmentPaymentItem;
            if (installment == null)
            {
                // With no current row there is nothing to update, so the button is disabled.
                dateTimePickerDueDate.Value = DateTime.Today;
                btnUpdateDueDate.Enabled = false;
                return;
            }

            // DueDate is text parsed with the current culture; text that does not parse falls back
            // to today instead of throwing.
            if (DateTime.TryParse(installment.DueDate, out var parsed))
            {
                dateTimePickerDueDate.Value = parsed;
            }
            else
            {
                dateTimePickerDueDate.Value = DateTime.Today;
            }
            // This is the only place that enables the button, so it is clickable only while an
            // installment row is current.
            btnUpdateDueDate.Enabled = true;
        }

        private void BtnUpdateDueDate_Click(object sender, EventArgs e)
        {
            // Same id test as LoadDashboard, applied before any service call.
            if (!_studentId.HasValue || _studentId.Value <= 0)
            {
                MessageBox.Show("الطالب غير صحيح.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var installment = dataGridView1.CurrentRow?.DataBoundItem as InstallmentPaymentItem;
            if (installment == null)
            {
                MessageBox.Show("يرجى اختيار القسط المطلوب تعديله.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Value.Date drops the time of day, so only the calendar date is passed on.
                _dashboardService.UpdateInstallmentDueDate(
                    _studentId.Value,
                    installment.InstallmentID,
                    dateTimePickerDueDate.Value.Date);

                // The reload clears the selection, so the button is disabled again until the user
                // picks another row.
                LoadDashboard();
                MessageBox.Show("تم تحديث تاريخ الاستحقاق وبقية الأقساط بنجاح.", "نجاح", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any exception from the update or the reload is shown as a warning, and the form
                // stays open.
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void DataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Runs for each row as it is painted, so the colour follows the bound item's current
            // status.
            var row = dataGridView1.Rows[e.RowIndex];
            var installment = row.DataBoundItem as InstallmentPaymentItem;
            if (installment == null) return;

            var style = row.DefaultCellStyle;
            // Matches exact status strings; any other text gets the grid's default background,
            // which also resets a row whose status has changed.
            switch (installment.StatusText)
            {
                case "غير مدفوع":
                    style.BackColor = System.Drawing.Color.LightPink;
                    break;
                case "مدفوع جزئياً":
                    style.BackColor = System.Drawing.Color.LightYellow;
                    break;
                case "مكتمل":
                    style.BackColor = System.Drawing.Color.LightGreen;
                    break;
                default:
                    style.BackColor = dataGridView1.DefaultCellStyle.BackColor;
                    break;
            }
        }

        private void LoadDashboard()
        {
            if (!_studentId.HasValue || _studentId.Value <= 0)
            {
                ClearDashboard();
                return;
            }

            // Loads every student and picks the matching id; if none matches, student is null and
            // ApplyDashboard writes empty strings.
            var student = _studentService.GetAll().FirstOrDefault(x => x.StudentID == _studentId.Value);
            var dashboard = _dashboardService.GetStudentDashboard(_studentId.Value);
            ApplyDashboard(dashboard, student);
        }

        private void ApplyDashboard(StudentDashboard dashboard, StudentListItem student)
        {
            txtStudentName.Text = dashboard.StudentName;
            txtPhone.Text = student?.Phone ?? string.Empty;
            txtRegistrationDate.Text = student?.ClassName ?? string.Empty;
            txtTotalFees.Text = dashboard.TotalFees.ToString("N2");
            txtTotalPaid.Text = dashboard.TotalPaid.ToString("N2");
            txtRemaining.Text = dashboard.Remaining.ToString("N2");
            // Counts are shown in the order paid / partial / pending, e.g. 3 paid, 1 partial and 2
            // pending gives "3 / 1 / 2".
            txtInstallmentsSummary.Text = $"{dashboard.PaidInstallments} / {dashboard.PartialInstallments} / {dashboard.PendingInstallments}";
            // The installments are wrapped in a new BindingList each time, so the grid rebinds to
            // fresh rows on every load.
            dataGridView1.DataSource = new BindingList<InstallmentPaymentItem>(dashboard.Installments);
            // With no selection and no current cell, the call below resets the picker to today and
            // disables the button.
            dataGridView1.ClearSelection();
            dataGridView1.CurrentCell = null;
            SyncSelectedInstallment();
        }

        private void ClearDashboard()
        {
            txtStudentName.Clear();
            txtPhone.Clear();
            txtRegistrationDate.Clear();
            txtTotalFees.Text = "0.00";
            txtTotalPaid.Text = "0.00";
            txtRemaining.Text = "0.00";
            txtInstallmentsSummary.Text = "0 / 0 / 0";
            // An empty list rather than null keeps the bound columns in place while showing zero
            // rows.
            dataGridView1.DataSource = new BindingList<InstallmentPaymentItem>(new List<InstallmentPaymentItem>());
            SyncSelectedInstallment();
        }
    }
}
