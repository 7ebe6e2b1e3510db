using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tornevex.Services.InitializationImport;

namespace Tornevex.UI
{
    /// <summary>
    /// Offered on the first run: previews an Excel workbook (sheets AcademicYear, Classes and
    /// Students), imports it when it has no errors, or skips the import for good. Closing the
    /// window without either leaves the offer for the next start.
    /// </summary>
    public partial class InitializationImportForm : Form
    {
        private readonly InitializationImportService _importService = new();
        private string? _previewedPath;
        private List<string> _previewErrors = new List<string>();

        public InitializationImportForm()
        {
            InitializeComponent();
            ConfigureGrid();
            BindEvents();
        }

        private void ConfigureGrid()
        {
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colError",
                HeaderText = "الأخطاء",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DefaultCellStyle = new DataGridViewCellStyle { WrapMode = DataGridViewTriState.True }
            });
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        }

        private void BindEvents()
        {
            btnBrowse.Click += BtnBrowse_Click;
            btnPreview.Click += (_, _) => ShowPreview();
            btnImport.Click += BtnImport_Click;
            btnSkip.Click += BtnSkip_Click;
        }

        private void BtnBrowse_Click(object? sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog
            {
                Title = "اختيار ملف البيانات الأولية",
                Filter = "Excel Workbook (*.xlsx)|*.xlsx",
                CheckFileExists = true
            };

            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            txtFilePath.Text = dialog.FileName;
            ShowPreview();
        }

        /// <summary>
        /// Shows the totals and every error the service finds in the chosen workbook.
        /// </summary>
        private bool ShowPreview()
        {
            var path = txtFilePath.Text.Trim();
            if (string.IsNullOrWhiteSpace(path))
            {
                MessageBox.Show("يرجى اختيار ملف Excel أولاً.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var (preview, errors) = _importService.ValidateAndPreview(path);
            _previewedPath = path;
            _previewErrors = errors;

            lblPreview.Text =
                $"عدد الأقسام: {preview.TotalSections}\n" +
                $"عدد الصفوف: {preview.TotalClasses}\n" +
                $"عدد الطلاب: {preview.TotalStudents}\n" +
                $"طلاب لديهم رصيد سابق: {preview.StudentsWithPreviousBalance}\n" +
                $"إجمالي الأرصدة السابقة: {preview.TotalOpeningBalance:N2}";

            dataGridView1.Rows.Clear();
            foreach (var error in errors)
            {
                dataGridView1.Rows.Add(error);
            }

            btnImport.Enabled = errors.Count == 0;
            return true;
        }

        private void BtnImport_Click(object? sender, EventArgs e)
        {
            // The workbook shown must be the one in the path box, and it must have no errors.
            if (_previewedPath != txtFilePath.Text.Trim() && !ShowPreview())
            {
                return;
            }

            if (_previewErrors.Count > 0)
            {
                MessageBox.Show("يرجى تصحيح الأخطاء الظاهرة في الملف قبل الاستيراد.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                _importService.ExecuteImport(_previewedPath!);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطأ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("تم استيراد البيانات الأولية بنجاح.", "نجاح", MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnSkip_Click(object? sender, EventArgs e)
        {
            try
            {
                _importService.MarkInitializationImportSkipped();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطأ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
