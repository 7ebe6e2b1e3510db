/*
 * Lets the user list, add, edit and delete academic years in a grid filled from
 * AcademicYearService. Double-clicking a row copies its name and active flag into the inputs and
 * stores its id in _selectedAcademicYearId. Submit then updates that year, or adds a new one when
 * no id is held. After a successful save or delete, ClearForm drops the held id and
 * LoadAcademicYears rebinds the grid, so the next submit adds unless a row is double-clicked
 * again. Service exceptions are shown as warnings and leave the inputs untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tornevex.Models;
using Tornevex.Services;

namespace Tornevex.UI
{
    public partial class AcademicYearsForm : Form
    {
        private readonly AcademicYearService _academicYearService = new();
        /// <summary>
        /// Id of the year being edited; null means submit adds. Only the double-click handler sets
        /// it, and ClearForm resets it.
        /// </summary>
        private int? _selectedAcademicYearId;

        public AcademicYearsForm()
        {
            // The designer controls must exist before the steps below. Columns must also be set up
            // before LoadAcademicYears assigns the DataSource.
            InitializeComponent();
            ConfigureGrid();
            BindEvents();
            LoadAcademicYears();
        }

        private void ConfigureGrid()
        {
            // With auto generation off, only the two columns added below appear, whatever other
            // properties AcademicYear has.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;

            var rowFont = new Font("29LT Riwaya", 12f);
            var headerFont = new Font("29LT Riwaya", 14f);

            dataGridView1.DefaultCellStyle.Font = rowFont;
            dataGridView1.RowsDefaultCellStyle.Font = rowFont;
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = rowFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = rowFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            // Clearing first removes any designer-made columns, so the grid holds exactly these
            // two.
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(AcademicYear.YearName),
                HeaderText = "السنة الدراسية",
                Width = 230
            });
            // The column is read-only, so the active state changes only through chkIsActive and
            // submit.
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn
            {
                DataPropertyName = nameof(AcademicYear.IsActive),
                HeaderText = "نشطة",
                Width = 120,
                ReadOnly = true
            });
        }

        private void BindEvents()
        {
            btnSubmit.Click += BtnSubmit_Click;
            btnDelete.Click += BtnDelete_Click;
            dataGridView1.CellDoubleClick += DataGridView1_CellDoubleClick;
        }

        /// <summary>
        /// The newest year comes first, and inactive years are listed too so they can be edited.
        /// </summary>
        private void LoadAcademicYears()
        {
            var academicYears = _academicYearService.GetAll(includeInactive: true).ToList();
            // A new BindingList is built on every call, so the grid shows the service's state
            // after each change.
            dataGridView1.DataSource = new BindingList<AcademicYear>(academicYears);
            // With no current cell, CurrentRow is null, so delete asks for a selection until the
            // user clicks a row.
            dataGridView1.ClearSelection();
            dataGridView1.CurrentCell = null;
        }

        private void DataGridView1_CellDoubleClick(object? sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a column header reports RowIndex -1.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (dataGridView1.Rows[e.RowIndex].DataBoundItem is not AcademicYear academicYear)
            {
                return;
            }

            _selectedAcademicYearId = academicYear.AcademicYearID;
            txtName.Text = academicYear.YearName;
            // IsActive is an int; only the value 1 ticks the box.
            chkIsActive.Checked = academicYear.IsActive == 1;
        }

        private void BtnSubmit_Click(object? sender, EventArgs e)
        {
            var yearName = txtName.Text.Trim();

            if (string.IsNullOrWhiteSpace(yearName))
            {
                MessageBox.Show("يرجى إدخال اسم السنة الدراسية.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return;
            }

            try
            {
                // Id 0 marks a new record. Editing year 5 sends id 5 to Update; on a cleared form,
                // 0 goes to Add.
                var academicYear = new AcademicYear
                {
                    AcademicYearID = _selectedAcademicYearId ?? 0,
                    YearName = yearName,
                    IsActive = chkIsActive.Checked ? 1 : 0
                };

                if (_selectedAcademicYearId.HasValue)
                {
                    _academicYearService.Update(academicYear);
                }
                else
                {
                    _academicYearService.Add(academicYear);
                }
            }
            catch (Exception ex)
            {
                // Returning here keeps the inputs and the held id, so the user can correct them
                // and resubmit.
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ClearForm();
            LoadAcademicYears();
        }

        private void BtnDelete_Click(object? sender, EventArgs e)
        {
            // Delete acts on the grid's current row, not on _selectedAcademicYearId, so it can
            // differ from the year loaded for editing.
            if (dataGridView1.CurrentRow?.DataBoundItem is not AcademicYear selectedYear)
            {
                MessageBox.Show("يرجى تحديد سنة دراسية للحذف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // The service refuses every year but the latest and says why.
                _academicYearService.Delete(selectedYear.AcademicYearID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Clearing drops the deleted year's id, so a later submit cannot target it.
            ClearForm();
            LoadAcademicYears();
        }

        private void ClearForm()
        {
            _selectedAcademicYearId = null;
            txtName.Clear();
            // New entries default to active.
            chkIsActive.Checked = true;
            txtName.Focus();
        }
    }
}
