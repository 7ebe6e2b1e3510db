/*
 * Shows a reports screen: the user picks one of five report kinds, fills in the filters that kind
 * uses, previews the result in a grid, and can export it to Excel or PDF. The constructor builds
 * the controls, fills the report-type, section and student lists, and wires the events; changing
 * the report type only toggles which filters are visible. Preview asks ReportsService for a
 * ReportResult, keeps it in _currentReport, and binds a copy built by BuildDisplayTable, which
 * appends a total row and, when present, an expenses section. CellFormatting finds those appended
 * rows by their first-cell labels and colours them. The export handlers rebuild the same display
 * table, pass it to ReportExportService on a worker thread, and send every later UI step back
 * through InvokeAsync.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tornevex.Models;
using Tornevex.Properties;
using Tornevex.Services;

namespace Tornevex.UI
{
    /// <summary>
    /// All report work runs through the single _currentReport field, which only GenerateReport
    /// replaces. Both export handlers read it.
    /// </summary>
    public class ReportsForm : Form
    {
        /// <summary>
        /// These strings are both the combo box items and the keys compared in
        /// UpdateFilterVisibility and GenerateReport. Editing one here changes the item and every
        /// comparison together.
        /// </summary>
        private const string DailyReportType = "تقرير يومي";
        private const string PeriodReportType = "تقرير حسب الفترة";
        private const string StudentReportType = "تقرير طالب";
        private const string OverdueReportType = "تقرير المتأخرات";
        private const string ExpensesReportType = "تقرير المصروفات";

        // The cell formatting fonts are made once and shared, not made again on every repaint.
        private static readonly Font SeparatorRowFont = new Font("29LT Riwaya", 14F, FontStyle.Bold);
        private static readonly Font BoldCellFont = new Font("29LT Riwaya", 12F, FontStyle.Bold);

        /// <summary>
        /// Each form instance creates its own service objects, and they live as long as the form.
        /// </summary>
        private readonly ReportsService _reportsService = new ReportsService();
        private readonly ReportExportService _reportExportService = new ReportExportService();
        private readonly SectionService _sectionService = new SectionService();
        private readonly StudentService _studentService = new StudentService();

        /// <summary>
        /// Holds the raw report as the service returned it, without the appended total or expenses
        /// rows. The grid shows a copy, and each export builds its own copy again from this field.
        /// </summary>
        private ReportResult _currentReport;

        private Panel panelHeader;
        private Label lblTitle;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelFilters;
        private Button btnExportPdf;
        private Button btnExportExcel;
        private Label lblSection;
        private ComboBox cbSection;
        private Label lblStudent;
        private ComboBox cbStudent;
        private Label lblSearch;
        private TextBox txtSearch;
        private Label lblDateTo;
        private DateTimePicker dateTo;
        private Label lblDateFrom;
        private DateTimePicker dateFrom;
        private Button btnPreview;
        private Label lblReportType;
        private ComboBox cbReportType;
        private DataGridView dataGridView1;
        private PictureBox pictureBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters. InitializeComponent must create the controls before anything touches
        /// them. LoadFilters sets SelectedIndex before BindEvents attaches SelectedIndexChanged, so
        /// no event fires then, and UpdateFilterVisibility is called explicitly at the end to set
        /// the first visibility.
        /// </summary>
        public ReportsForm()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the fonts set in ConfigureGrid replace the
            // designer's alternating-row and header fonts.
            ConfigureGrid();
            LoadFilters();
            LoadSections();
            LoadStudents();
            BindEvents();
            UpdateFilterVisibility();
        }

        private void ConfigureGrid()
        {
            dataGridView1.AutoGenerateColumns = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;

            var cellFont = new Font("29LT Riwaya", 12F, FontStyle.Regular);
            var headerFont = new Font("29LT Riwaya", 14F, FontStyle.Regular);
            dataGridView1.DefaultCellStyle.Font = cellFont;
            dataGridView1.RowsDefaultCellStyle.Font = cellFont;
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = cellFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = cellFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;
            // Rows keep the fixed template height and are not measured against content on each
            // bind.
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
        }

        private void LoadFilters()
        {
            this.cbReportType.Items.Clear();
            this.cbReportType.Items.AddRange(new object[]
                {DailyReportType, PeriodReportType, StudentReportType, OverdueReportType, ExpensesReportType});
            // Index 0 is the daily report, so the form opens with the daily filters.
            this.cbReportType.SelectedIndex = 0;
            this.dateFrom.Value = DateTime.Today;
            this.dateTo.Value = DateTime.Today;
            this.txtSearch.Text = string.Empty;
        }

        /// <summary>
        /// Students are bound sorted by FullName. SelectedValue yields StudentID, which
        /// GenerateStudentReport reads as an int.
        /// </summary>
        private void LoadStudents()
        {
            var students = _studentService.GetAll()
                .OrderBy(x => x.FullName)
                .ToList();
            this.cbStudent.DisplayMember = "FullName";
            this.cbStudent.ValueMember = "StudentID";
            this.cbStudent.DataSource = students;
            // With no students the selection is -1. SelectedValue is then not an int, so a student
            // report request is refused with a message.
            this.cbStudent.SelectedIndex = students.Count > 0 ? 0 : -1;
        }

        private void LoadSections()
        {
            var sections = _sectionService.GetAll().ToList();
            // A placeholder with SectionID 0 goes first, so index 0 means no section filter.
            // GetSelectedSectionId turns 0 into null.
            sections.Insert(0, new Section { SectionID = 0, SectionName = "كل الأقسام" });
            this.cbSection.DisplayMember = "SectionName";
            this.cbSection.ValueMember = "SectionID";
            this.cbSection.DataSource = sections;
            this.cbSection.SelectedIndex = 0;
        }

        private void BindEvents()
        {
            // Preview only regenerates the report. The filter values are read at click time, so
            // changing a filter has no effect until the next preview.
            this.btnPreview.Click += (_, _) => GenerateReport();
            this.btnExportExcel.Click += BtnExportExcel_Click;
            this.btnExportPdf.Click += BtnExportPdf_Click;
            // Changing the report type only shows or hides filters. It does not regenerate the
            // grid.
            this.cbReportType.SelectedIndexChanged += (_, _) => UpdateFilterVisibility();
            this.dataGridView1.CellFormatting += DataGridView1_CellFormatting;
        }

        /// <summary>
        /// Maps each report type to its visible filters. Daily uses one date, section and phone
        /// search. Period uses both dates, section and search. Student uses only the student list.
        /// Overdue uses section and search with today's date. Expenses uses both dates only.
        /// </summary>
        private void UpdateFilterVisibility()
        {
            var reportType = cbReportType.SelectedItem?.ToString();
            var showStudent = reportType == StudentReportType;
            var showDateRange = reportType == PeriodReportType || reportType == ExpensesReportType;
            var showDateFilter = showDateRange || reportType == DailyReportType;
            // When nothing is selected, reportType is null and this check is true, so the section
            // filter stays visible.
            var showSection = reportType != StudentReportType && reportType != ExpensesReportType;
            var showSearch = reportType == DailyReportType || reportType == PeriodReportType ||
                             reportType == OverdueReportType;

            this.lblStudent.Visible = showStudent;
            this.cbStudent.Visible = showStudent;
            this.lblSearch.Visible = showSearch;
            this.txtSearch.Visible = showSearch;
            this.lblSection.Visible = showSection;
            this.cbSection.Visible = showSection;

            this.lblDateFrom.Visible = showDateFilter;
            this.dateFrom.Visible = showDateFilter;
            this.lblDateTo.Visible = showDateRange;
            this.dateTo.Visible = showDateRange;

            // Each time daily is chosen, the start date is reset to today and its label changes,
            // because the daily report reads only dateFrom.
            if (reportType == DailyReportType)
            {
                this.dateFrom.Value = DateTime.Today;
                this.lblDateFrom.Text = "اليوم";
            }
            else
            {
                this.lblDateFrom.Text = "من";
            }
        }

        /// <summary>
        /// Picks the service call for the selected type, keeps the result, and binds a display
        /// copy. Any exception, including the refusal from GenerateStudentReport, becomes a warning
        /// box. In that case _currentReport and the grid keep the previous report.
        /// </summary>
        private void GenerateReport()
        {
            try
            {
                // Dates are passed with .Date, which drops the time part. The overdue report
                // always uses today and ignores both pickers.
                _currentReport = cbReportType.SelectedItem?.ToString() switch
                {
                    DailyReportType => BuildDailyReportResult(),
                    PeriodReportType => _reportsService.GetPeriodReport(dateFrom.Value.Date, dateTo.Value.Date,
                        GetSelectedSectionId(), GetPhoneSearchTerm()),
                    StudentReportType => GenerateStudentReport(),
                    OverdueReportType => _reportsService.GetOverdueReport(DateTime.Today, GetSelectedSectionId(),
                        GetPhoneSearchTerm()),
                    ExpensesReportType => _reportsService.GetExpensesPeriodReport(dateFrom.Value.Date,
                        dateTo.Value.Date),
                    _ => null
                };

                // An unknown or missing selection clears the grid. _currentReport is then null, so
                // both exports show the empty-report warning.
                if (_currentReport == null)
                {
                    dataGridView1.DataSource = null;
                    return;
                }

                // The grid is bound to a copy, so the appended rows never enter
                // _currentReport.Data.
                dataGridView1.DataSource = BuildDisplayTable(_currentReport);
                // Column settings must be applied after binding, because AutoGenerateColumns
                // builds new columns on every bind.
                ConfigureReportGridColumns();
                dataGridView1.ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private ReportResult BuildDailyReportResult()
        {
            return _reportsService.GetDailyReport(dateFrom.Value.Date, GetSelectedSectionId(), GetPhoneSearchTerm());
        }

        private ReportResult GenerateStudentReport()
        {
            // SelectedValue is not an int when the list is empty or nothing is selected. Throwing
            // here sends the message to GenerateReport's catch.
            if (cbStudent.SelectedValue is not int studentId || studentId <= 0)
            {
                throw new Exception("يرجى اختيار الطالب أولاً.");
            }

            return _reportsService.GetStudentReport(studentId);
        }

        private string GetPhoneSearchTerm()
        {
            // Blank or whitespace text means no phone filter and is sent as null. Otherwise the
            // text is trimmed, so "  0551 " becomes "0551".
            return string.IsNullOrWhiteSpace(txtSearch.Text) ? null : txtSearch.Text.Trim();
        }

        private int? GetSelectedSectionId()
        {
            // The placeholder ID 0, a non-int value, or no selection all give null, which means
            // all sections.
            if (cbSection.SelectedValue is int sectionId && sectionId > 0)
            {
                return sectionId;
            }

            return null;
        }

        /// <summary>
        /// Exports the previewed report. If no report exists, or its raw data has no rows, a
        /// warning is shown and no save dialog opens.
        /// </summary>
        private async void BtnExportExcel_Click(object sender, EventArgs e)
        {
            if (_currentReport == null || _currentReport.Data.Rows.Count == 0)
            {
                MessageBox.Show("يرجى إنشاء تقرير يحتوي على بيانات قبل التصدير.", "تنبيه", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // The suggested name is the sanitized title plus a timestamp. A title "a/b" saved at
            // 14:05:09 on a day written as 20240102 would give "a-b_20240102_140509.xlsx".
            using var dialog = new SaveFileDialog
            {
                Filter = "Excel Workbook (*.xlsx)|*.xlsx",
                FileName = $"{SanitizeFileName(_currentReport.Title)}_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx"
            };

            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Preview is disabled along with both export buttons, so no new report is generated
            // while this export runs.
            SetExportButtonsEnabled(false);

            try
            {
                // The export gets the display table, so the file holds the same total and expenses
                // rows as the grid. ExpensesData is not passed on because BuildDisplayTable has
                // already merged those rows into Data.
                var exportReport = new ReportResult
                {
                    Title = _currentReport.Title,
                    Summary = _currentReport.Summary,
                    Data = BuildDisplayTable(_currentReport),
                    TotalAmount = _currentReport.TotalAmount,
                    RemainingBalance = _currentReport.RemainingBalance,
                    HasRemainingBalance = _currentReport.HasRemainingBalance,
                    TotalExpenses = _currentReport.TotalExpenses,
                    HasExpenses = _currentReport.HasExpenses,
                    PaymentsSummaryByMethod = _currentReport.PaymentsSummaryByMethod,
                    ExpensesSummaryByMethod = _currentReport.ExpensesSummaryByMethod
                };

                // ConfigureAwait(false) lets the rest of the method run on a pool thread. That is
                // why every later UI step goes through ShowOwnedMessageAsync or InvokeAsync and
                // not through direct control calls.
                await Task.Run(() => _reportExportService.ExportToExcel(exportReport, dialog.FileName))
                    .ConfigureAwait(false);

                // If the form was closed during the export, no message is posted to it.
                if (!IsDisposed)
                {
                    await ShowOwnedMessageAsync("تم تصدير التقرير إلى Excel بنجاح.", "نجاح", MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                if (!IsDisposed)
                {
                    // The inner exception's message is added under a second heading only when one
                    // exists.
                    var innerMessage = ex.InnerException?.Message ?? string.Empty;
                    var fullMessage = string.IsNullOrEmpty(innerMessage)
                        ? $"فشل تصدير التقرير إلى Excel:\n{ex.Message}"
                        : $"فشل تصدير التقرير إلى Excel:\n{ex.Message}\n\nتفاصيل إضافية:\n{innerMessage}";
                    await ShowOwnedMessageAsync(fullMessage, "خطأ", MessageBoxIcon.Error);
                }
            }
            finally
            {
                if (!IsDisposed)
                {
                    // Re-enabling runs on the UI thread whether the export succeeded or failed.
                    await InvokeAsync(() => SetExportButtonsEnabled(true));
                }
            }
        }

        /// <summary>
        /// Same flow as the Excel export, but calls ExportToPdf and uses a .pdf name and filter.
        /// </summary>
        private async void BtnExportPdf_Click(object sender, EventArgs e)
        {
            if (_currentReport == null || _currentReport.Data.Rows.Count == 0)
            {
                MessageBox.Show("يرجى إنشاء تقرير يحتوي على بيانات قبل التصدير.", "تنبيه", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            using var dialog = new SaveFileDialog
            {
                Filter = "PDF File (*.pdf)|*.pdf",
                FileName = $"{SanitizeFileName(_currentReport.Title)}_{DateTime.Now:yyyyMMdd_HHmmss}.pdf"
            };

            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            SetExportButtonsEnabled(false);

            try
            {
                var exportReport = new ReportResult
                {
                    Title = _currentReport.Title,
                    Summary = _currentReport.Summary,
                    Data = BuildDisplayTable(_currentReport),
                    TotalAmount = _currentReport.TotalAmount,
                    RemainingBalance = _currentReport.RemainingBalance,
                    HasRemainingBalance = _currentReport.HasRemainingBalance,
                    TotalExpenses = _currentReport.TotalExpenses,
                    HasExpenses = _currentReport.HasExpenses,
                    PaymentsSummaryByMethod = _currentReport.PaymentsSummaryByMethod,
                    ExpensesSummaryByMethod = _currentReport.ExpensesSummaryByMethod
                };

                await Task.Run(() => _reportExportService.ExportToPdf(exportReport, dialog.FileName))
                    .ConfigureAwait(false);

                if (!IsDisposed)
                {
                    await ShowOwnedMessageAsync("تم تصدير التقرير إلى PDF بنجاح.", "نجاح", MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                if (!IsDisposed)
                {
                    var innerMessage = ex.InnerException?.Message ?? string.Empty;
                    var fullMessage = string.IsNullOrEmpty(innerMessage)
                        ? $"فشل تصدير التقرير إلى PDF:\n{ex.Message}"
                        : $"فشل تصدير التقرير إلى PDF:\n{ex.Message}\n\nتفاصيل إضافية:\n{innerMessage}";
                    await ShowOwnedMessageAsync(fullMessage, "خطأ", MessageBoxIcon.Error);
                }
            }
            finally
            {
                if (!IsDisposed)
                {
                    await InvokeAsync(() => SetExportButtonsEnabled(true));
                }
            }
        }

        /// <summary>
        /// Enables or disables all three action buttons together, so the user cannot start a
        /// preview or a second export while one is running.
        /// </summary>
        private void SetExportButtonsEnabled(bool enabled)
        {
            btnExportExcel.Enabled = enabled;
            btnExportPdf.Enabled = enabled;
            btnPreview.Enabled = enabled;
        }

        // net48's Control has no InvokeAsync: runs the callback on the UI thread and completes after it.
        private Task InvokeAsync(Action callback) => Task.Factory.FromAsync(BeginInvoke(callback), result => EndInvoke(result));

        /// <summary>
        /// Waits until the message box is closed, because InvokeAsync completes only after the
        /// callback returns. The awaiting export handler therefore re-enables the buttons only
        /// after the user dismisses the box.
        /// </summary>
        private Task ShowOwnedMessageAsync(string text, string caption, MessageBoxIcon icon)
        {
            return InvokeAsync(() =>
            {
                // The previous TopMost value is saved so the finally block can restore it after
                // forcing the form to the front.
                var oldTopMost = TopMost;

                try
                {
                    // A minimized form would leave the owned message box hidden behind the
                    // taskbar, so the window is restored first.
                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    TopMost = true;
                    Activate();
                    BringToFront();
                    MessageBox.Show(this, text, caption, MessageBoxButtons.OK, icon);
                }
                finally
                {
                    TopMost = oldTopMost;
                    Activate();
                }
            });
        }

        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars rejects with '-'. Valid
        /// characters, including Arabic letters, are left as they are.
        /// </summary>
        private static string SanitizeFileName(string fileName)
        {
            var invalidChars = Path.GetInvalidFileNameChars();
            foreach (var character in invalidChars)
            {
                fileName = fileName.Replace(character, '-');
            }

            return fileName;
        }

        /// <summary>
        /// Builds the grid and export table from the raw report. If no column name contains the
        /// amount word, the copy is returned unchanged and no total or expenses rows are added,
        /// even when the report has expenses.
        /// </summary>
        private static DataTable BuildDisplayTable(ReportResult report)
        {
            // The table is copied so the added rows do not change report.Data, which later exports
            // rebuild from.
            var table = report.Data.Copy();
            var amountColumnName = GetAmountColumnName(table);
            if (string.IsNullOrWhiteSpace(amountColumnName))
            {
                return table;
            }

            var totalRow = table.NewRow();
            totalRow[0] = "الإجمالي";
            // The total goes under the first amount column found. For a TotalAmount of 1234.5, N2
            // gives "1,234.50" under a culture that uses a comma for groups.
            totalRow[amountColumnName] = report.TotalAmount.ToString("N2");
            // The remaining balance text goes in the second column, but only when the table has at
            // least two columns.
            if (report.HasRemainingBalance && table.Columns.Count > 1)
            {
                totalRow[1] = $"الرصيد المتبقي: {report.RemainingBalance:N2}";
            }

            table.Rows.Add(totalRow);

            // Add expenses section if present
            if (report.HasExpenses && report.ExpensesData != null && report.ExpensesData.Rows.Count > 0)
            {
                // Separator row
                var separatorRow = table.NewRow();
                // The line characters in this label are what CellFormatting searches for to find
                // this separator and the row after it.
                separatorRow[0] = "───── المصروفات ─────";
                table.Rows.Add(separatorRow);

                // Header row for expenses
                var headerRow = table.NewRow();
                // The expense column names become the cells of an ordinary data row. Columns are
                // matched by position up to the smaller count, so a fourth expense column is
                // dropped when the table has only three.
                for (int ci = 0; ci < report.ExpensesData.Columns.Count && ci < table.Columns.Count; ci++)
                {
                    headerRow[ci] = report.ExpensesData.Columns[ci].ColumnName;
                }
                table.Rows.Add(headerRow);

                // Expense rows
                foreach (DataRow expenseRow in report.ExpensesData.Rows)
                {
                    var row = table.NewRow();
                    // Values are copied by position, so each expense value lands in whichever
                    // report column has the same index.
                    for (int ci = 0; ci < report.ExpensesData.Columns.Count && ci < table.Columns.Count; ci++)
                    {
                        row[ci] = expenseRow[ci];
                    }
                    table.Rows.Add(row);
                }

                // Total expenses row
                var expenseTotalRow = table.NewRow();
                expenseTotalRow[0] = "إجمالي المصروفات";
                // The expense total always goes in the third column, and only when at least three
                // columns exist.
                if (table.Columns.Count >= 3)
                {
                    expenseTotalRow[2] = report.TotalExpenses.ToString("N2");
                }
                table.Rows.Add(expenseTotalRow);
            }

            return table;
        }

        /// <summary>
        /// Sorting is turned off on every column. Sorting would move the appended total and
        /// expenses rows away from the end and break the row-index lookup in CellFormatting.
        /// </summary>
        private void ConfigureReportGridColumns()
        {
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

                // A column is centered if its name or header contains the amount word or the
                // balance word. All other columns are skipped.
                if (!(column.Name.Contains("المبلغ", StringComparison.OrdinalIgnoreCase) ||
                      column.HeaderText.Contains("المبلغ", StringComparison.OrdinalIgnoreCase) ||
                      column.Name.Contains("الرصيد", StringComparison.OrdinalIgnoreCase)) &&
                    !column.HeaderText.Contains("الرصيد", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Styles special rows by their first-cell label. The checks run in order: separator,
        /// expense header, total, expense total, net. Ordinary rows get cell-level styling only in
        /// amount or balance columns.
        /// </summary>
        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Grid row indexes are used as DataTable row indexes. This works only because sorting
            // is disabled and the grid is bound straight to that table.
            if (e.RowIndex < 0 || dataGridView1.DataSource is not DataTable table || e.RowIndex >= table.Rows.Count)
            {
                return;
            }

            var row = dataGridView1.Rows[e.RowIndex];
            // A DBNull first cell becomes an empty string, which matches no label.
            var rowLabel = table.Rows[e.RowIndex][0]?.ToString() ?? string.Empty;
            bool isTotalRow = string.Equals(rowLabel, "الإجمالي", StringComparison.Ordinal);
            bool isSeparatorRow = rowLabel.Contains("─────");
            // The expense header row is found by position: it is the row directly after the
            // separator.
            bool isExpenseHeaderRow = e.RowIndex > 0 && table.Rows[e.RowIndex - 1][0]?.ToString()?.Contains("─────") == true;
            bool isExpenseTotalRow = string.Equals(rowLabel, "إجمالي المصروفات", StringComparison.Ordinal);
            // BuildDisplayTable never adds a row with this label, so such a row can only come from
            // the report data the service returns.
            bool isNetRow = string.Equals(rowLabel, "الصافي", StringComparison.Ordinal);

            if (isSeparatorRow)
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(243, 244, 246);
                row.DefaultCellStyle.ForeColor = Color.FromArgb(75, 85, 99);
                row.DefaultCellStyle.Font = SeparatorRowFont;
                row.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            else if (isExpenseHeaderRow)
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(229, 231, 235);
                row.DefaultCellStyle.ForeColor = Color.FromArgb(55, 65, 81);
                row.DefaultCellStyle.Font = BoldCellFont;
            }
            else if (isTotalRow)
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(219, 234, 254);
                row.DefaultCellStyle.ForeColor = Color.FromArgb(30, 64, 175);
                row.DefaultCellStyle.Font = BoldCellFont;
            }
            else if (isExpenseTotalRow)
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(254, 226, 226);
                row.DefaultCellStyle.ForeColor = Color.FromArgb(153, 27, 27);
                row.DefaultCellStyle.Font = BoldCellFont;
            }
            else if (isNetRow)
            {
                row.DefaultCellStyle.BackColor = Color.FromArgb(209, 250, 229);
                row.DefaultCellStyle.ForeColor = Color.FromArgb(20, 83, 45);
                row.DefaultCellStyle.Font = BoldCellFont;
            }
            else
            {
                // Only the cell being formatted is styled here. Cells of ordinary rows outside
                // amount or balance columns keep the grid defaults.
                var column = dataGridView1.Columns[e.ColumnIndex];
                if (!column.HeaderText.Contains("المبلغ", StringComparison.OrdinalIgnoreCase) &&
                    !column.HeaderText.Contains("الرصيد", StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                row.Cells[e.ColumnIndex].Style.ForeColor = Color.FromArgb(22, 101, 52);
                row.Cells[e.ColumnIndex].Style.SelectionForeColor = Color.White;
                row.Cells[e.ColumnIndex].Style.SelectionBackColor = Color.FromArgb(22, 163, 74);
                row.Cells[e.ColumnIndex].Style.Font = BoldCellFont;
            }
        }

        /// <summary>
        /// Returns the first column whose name contains the amount word, or null if none does.
        /// BuildDisplayTable uses null to skip the total row.
        /// </summary>
        private static string GetAmountColumnName(DataTable table)
        {
            foreach (DataColumn column in table.Columns)
            {
                if (column.ColumnName.Contains("المبلغ", StringComparison.OrdinalIgnoreCase))
                {
                    return column.ColumnName;
                }
            }

            return null;
        }

        /// <summary>
        /// This disposes only the components container. The static fonts are shared by all
        /// instances and outlive any single form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control. The filter panel sits in table column 0 and the grid
        /// in column 1. Because the form is right-to-left, the filters appear on the right. The
        /// grid is created with AutoGenerateColumns still on, and ConfigureGrid sets its fonts
        /// later.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsForm));
            var alternatingCellStyle = new DataGridViewCellStyle();
            var headerCellStyle = new DataGridViewCellStyle();
            this.panelHeader = new Panel();
            this.pictureBox1 = new PictureBox();
            this.lblTitle = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panelFilters = new Panel();
            this.btnExportPdf = new Button();
            this.btnExportExcel = new Button();
            this.lblSection = new Label();
            this.cbSection = new ComboBox();
            this.lblSearch = new Label();
            this.txtSearch = new TextBox();
            this.lblStudent = new Label();
            this.cbStudent = new ComboBox();
            this.lblDateTo = new Label();
            this.dateTo = new DateTimePicker();
            this.lblDateFrom = new Label();
            this.dateFrom = new DateTimePicker();
            this.btnPreview = new Button();
            this.lblReportType = new Label();
            this.cbReportType = new ComboBox();
            this.dataGridView1 = new DataGridView();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            //
            // panelHeader
            //
            this.panelHeader.BackColor = Color.FromArgb(214, 229, 250);
            this.panelHeader.Controls.Add(this.pictureBox1);
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Location = new Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new Size(1067, 94);
            this.panelHeader.TabIndex = 0;
            //
            // pictureBox1
            //
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(185, 91);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            //
            // lblTitle
            //
            this.lblTitle.Font = new Font("Adobe Naskh Medium", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = Color.FromArgb(3, 105, 161);
            this.lblTitle.Location = new Point(892, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(172, 55);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "التقارير";
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26.8797F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 73.1203F));
            this.tableLayoutPanel1.Controls.Add(this.panelFilters, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dataGridView1, 1, 0);
            this.tableLayoutPanel1.Location = new Point(0, 100);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(1064, 606);
            this.tableLayoutPanel1.TabIndex = 1;
            //
            // panelFilters
            //
            this.panelFilters.BackColor = Color.White;
            this.panelFilters.Controls.Add(this.btnExportPdf);
            this.panelFilters.Controls.Add(this.btnExportExcel);
            this.panelFilters.Controls.Add(this.lblSection);
            this.panelFilters.Controls.Add(this.cbSection);
            this.panelFilters.Controls.Add(this.lblSearch);
            this.panelFilters.Controls.Add(this.txtSearch);
            this.panelFilters.Controls.Add(this.lblStudent);
            this.panelFilters.Controls.Add(this.cbStudent);
            this.panelFilters.Controls.Add(this.lblDateTo);
            this.panelFilters.Controls.Add(this.dateTo);
            this.panelFilters.Controls.Add(this.lblDateFrom);
            this.panelFilters.Controls.Add(this.dateFrom);
            this.panelFilters.Controls.Add(this.btnPreview);
            this.panelFilters.Controls.Add(this.lblReportType);
            this.panelFilters.Controls.Add(this.cbReportType);
            this.panelFilters.Dock = DockStyle.Fill;
            this.panelFilters.Location = new Point(781, 3);
            this.panelFilters.Name = "panelFilters";
            this.panelFilters.Size = new Size(280, 600);
            this.panelFilters.TabIndex = 0;
            //
            // btnExportPdf
            //
            this.btnExportPdf.BackColor = Color.FromArgb(220, 38, 38);
            this.btnExportPdf.Cursor = Cursors.Hand;
            this.btnExportPdf.FlatAppearance.BorderSize = 0;
            this.btnExportPdf.Font = new Font("29LT Riwaya", 13.799999F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnExportPdf.ForeColor = Color.White;
            this.btnExportPdf.Location = new Point(14, 535);
            this.btnExportPdf.Name = "btnExportPdf";
            this.btnExportPdf.Size = new Size(120, 48);
            this.btnExportPdf.TabIndex = 12;
            this.btnExportPdf.Text = "PDF";
            this.btnExportPdf.UseVisualStyleBackColor = false;
            //
            // btnExportExcel
            //
            this.btnExportExcel.BackColor = Color.FromArgb(22, 163, 74);
            this.btnExportExcel.Cursor = Cursors.Hand;
            this.btnExportExcel.FlatAppearance.BorderSize = 0;
            this.btnExportExcel.Font = new Font("29LT Riwaya", 13.799999F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnExportExcel.ForeColor = Color.White;
            this.btnExportExcel.Location = new Point(148, 535);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new Size(120, 48);
            this.btnExportExcel.TabIndex = 11;
            this.btnExportExcel.Text = "Excel";
            this.btnExportExcel.UseVisualStyleBackColor = false;
            //
            // lblSection
            //
            this.lblSection.AutoSize = true;
            this.lblSection.Font = new Font("29LT Riwaya", 13.799999F);
            this.lblSection.Location = new Point(217, 111);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new Size(61, 32);
            this.lblSection.TabIndex = 14;
            this.lblSection.Text = "القسم";
            //
            // cbSection
            //
            this.cbSection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSection.Font = new Font("29LT Riwaya", 13.799999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbSection.FormattingEnabled = true;
            this.cbSection.Location = new Point(14, 146);
            this.cbSection.Name = "cbSection";
            this.cbSection.Size = new Size(254, 40);
            this.cbSection.TabIndex = 13;
            //
            // lblSearch
            //
            this.lblSearch.AutoSize = true;
            this.lblSearch.Font = new Font("29LT Riwaya", 13.799999F);
            this.lblSearch.Location = new Point(178, 207);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(100, 32);
            this.lblSearch.TabIndex = 16;
            this.lblSearch.Text = "رقم الهاتف";
            //
            // txtSearch
            //
            this.txtSearch.Font = new Font("29LT Riwaya", 13.799999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtSearch.Location = new Point(14, 242);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(254, 40);
            this.txtSearch.TabIndex = 15;
            //
            // lblStudent
            //
            this.lblStudent.AutoSize = true;
            this.lblStudent.Font = new Font("29LT Riwaya", 13.799999F);
            this.lblStudent.Location = new Point(167, 297);
            this.lblStudent.Name = "lblStudent";
            this.lblStudent.Size = new Size(105, 32);
            this.lblStudent.TabIndex = 9;
            this.lblStudent.Text = "اسم الطالب";
            //
            // cbStudent
            //
            this.cbStudent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbStudent.Font = new Font("29LT Riwaya", 13.799999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbStudent.FormattingEnabled = true;
            this.cbStudent.Location = new Point(14, 332);
            this.cbStudent.Name = "cbStudent";
            this.cbStudent.Size = new Size(254, 40);
            this.cbStudent.TabIndex = 8;
            //
            // lblDateTo
            //
            this.lblDateTo.AutoSize = true;
            this.lblDateTo.Font = new Font("29LT Riwaya", 13.799999F);
            this.lblDateTo.Location = new Point(105, 387);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Size = new Size(39, 32);
            this.lblDateTo.TabIndex = 7;
            this.lblDateTo.Text = "إلى";
            //
            // dateTo
            //
            this.dateTo.Font = new Font("29LT Riwaya", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dateTo.Format = DateTimePickerFormat.Short;
            this.dateTo.Location = new Point(14, 422);
            this.dateTo.Name = "dateTo";
            this.dateTo.RightToLeftLayout = true;
            this.dateTo.Size = new Size(124, 33);
            this.dateTo.TabIndex = 6;
            //
            // lblDateFrom
            //
            this.lblDateFrom.AutoSize = true;
            this.lblDateFrom.Font = new Font("29LT Riwaya", 13.799999F);
            this.lblDateFrom.Location = new Point(239, 387);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Size = new Size(38, 32);
            this.lblDateFrom.TabIndex = 5;
            this.lblDateFrom.Text = "من";
            //
            // dateFrom
            //
            this.dateFrom.Font = new Font("29LT Riwaya", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dateFrom.Format = DateTimePickerFormat.Short;
            this.dateFrom.Location = new Point(144, 422);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.RightToLeftLayout = true;
            this.dateFrom.Size = new Size(124, 33);
            this.dateFrom.TabIndex = 4;
            //
            // btnPreview
            //
            this.btnPreview.BackColor = Color.LightSkyBlue;
            this.btnPreview.Cursor = Cursors.Hand;
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.Font = new Font("Adobe Naskh Medium", 19.800001F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnPreview.ForeColor = Color.Black;
            this.btnPreview.Image = Resources.search;
            this.btnPreview.ImageAlign = ContentAlignment.MiddleRight;
            this.btnPreview.Location = new Point(14, 466);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(254, 61);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "معاينة";
            this.btnPreview.TextAlign = ContentAlignment.MiddleLeft;
            this.btnPreview.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPreview.UseVisualStyleBackColor = false;
            //
            // lblReportType
            //
            this.lblReportType.AutoSize = true;
            this.lblReportType.Font = new Font("29LT Riwaya", 13.799999F);
            this.lblReportType.Location = new Point(173, 11);
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new Size(98, 32);
            this.lblReportType.TabIndex = 1;
            this.lblReportType.Text = "نوع التقرير";
            //
            // cbReportType
            //
            this.cbReportType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbReportType.Font = new Font("29LT Riwaya", 13.799999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbReportType.FormattingEnabled = true;
            this.cbReportType.Location = new Point(14, 46);
            this.cbReportType.Name = "cbReportType";
            this.cbReportType.Size = new Size(254, 40);
            this.cbReportType.TabIndex = 0;
            //
            // dataGridView1
            //
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            alternatingCellStyle.Font = new Font("29LT Riwaya", 10.799999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dataGridView1.BackgroundColor = SystemColors.Control;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.ControlLightLight;
            headerCellStyle.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Info;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.GridColor = SystemColors.InactiveBorder;
            this.dataGridView1.Location = new Point(3, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 33;
            this.dataGridView1.Size = new Size(772, 600);
            this.dataGridView1.TabIndex = 1;
            //
            // ReportsForm
            //
            this.AutoScaleDimensions = new SizeF(11F, 28F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 245, 252);
            this.ClientSize = new Size(1067, 707);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelHeader);
            this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportsForm";
            this.RightToLeft = RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "التقارير";
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelFilters.ResumeLayout(false);
            this.panelFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
