/*
 * Lets the user choose a current and a target academic year, lists the current year's enrollments
 * in a grid whose status column is editable, saves each status change as soon as it is made, and
 * on request promotes students into the target year. The constructor builds the grid columns,
 * wires the handlers, then loads the years, which ends by loading the enrollments. The flags
 * _loadingYears and _loadingEnrollments mute the year-selection and cell-change handlers while
 * data sources are being replaced. Without them, rebinding would start extra reloads or send
 * status updates. _enrollments is the list bound to the grid and is swapped for a new instance on
 * every load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tornevex.Models;
using Tornevex.Services;

namespace Tornevex.UI
{
    public partial class PromotionForm : Form
    {
        private readonly PromotionService _promotionService = new PromotionService();
        private readonly AcademicYearService _academicYearService = new AcademicYearService();
        /// <summary>
        /// Replaced on every load, and dataGridView1.DataSource is reassigned to the new list each
        /// time, so the grid and this field always refer to the same list.
        /// </summary>
        private BindingList<StudentEnrollment> _enrollments = new BindingList<StudentEnrollment>();
        /// <summary>
        /// Set while the year boxes are rebound, because assigning DataSource or SelectedValue
        /// raises SelectedIndexChanged; one LoadEnrollments call follows once the flag is cleared.
        /// </summary>
        private bool _loadingYears;
        /// <summary>
        /// Read by DataGridView1_CellValueChanged so that cells filled during binding are not sent
        /// to UpdatePromotionStatus.
        /// </summary>
        private bool _loadingEnrollments;

        public PromotionForm()
        {
            InitializeComponent();
            // Runs before LoadAcademicYears so the bound list is shown through the four manual
            // columns rather than generated ones.
            ConfigureGrid();
            BindEvents();
            LoadAcademicYears();
        }

        private void ConfigureGrid()
        {
            // With generation off, only the columns added below appear, each tied to a
            // StudentEnrollment property by DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;
            dataGridView1.ReadOnly = false;
            dataGridView1.RowHeadersVisible = false;

            var cellFont = new Font("29LT Riwaya", 12F);
            var headerFont = new Font("29LT Riwaya", 14F);

            dataGridView1.DefaultCellStyle.Font = cellFont;
            dataGridView1.RowsDefaultCellStyle.Font = cellFont;
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = cellFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = cellFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;

            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            // Removes any existing columns so the grid holds only the four defined here.
            dataGridView1.Columns.Clear();

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(StudentEnrollment.StudentName),
                HeaderText = "اسم الطالب",
                Width = 250,
                ReadOnly = true
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(StudentEnrollment.ClassName),
                HeaderText = "الصف الدراسي",
                Width = 210,
                ReadOnly = true
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(StudentEnrollment.PromotionStateText),
                HeaderText = "حالة الترحيل",
                Width = 150,
                ReadOnly = true
            });

            // The bound int PromotionStatus is matched against Key and shown as Value, so the
            // status must be one of 1 to 4 to show a label; LoadEnrollments turns 0 into 1 for
            // this reason.
            var statusColumn = new DataGridViewComboBoxColumn
            {
                DataPropertyName = nameof(StudentEnrollment.PromotionStatus),
                HeaderText = "حالة الترفيع",
                Width = 220,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
                ValueMember = "Key",
                DisplayMember = "Value",
                DataSource = new List<KeyValuePair<int, string>>
                {
                    new KeyValuePair<int, string>(1, "ناجح"),
                    new KeyValuePair<int, string>(2, "راسب"),
                    new KeyValuePair<int, string>(3, "منسحب"),
                    new KeyValuePair<int, string>(4, "متخرج")
                }
            };

            dataGridView1.Columns.Add(statusColumn);
        }

        private void BindEvents()
        {
            btnPromote.Click += BtnPromote_Click;
            cbCurrentAcademicYear.SelectedIndexChanged += CbCurrentAcademicYear_SelectedIndexChanged;
            dataGridView1.CurrentCellDirtyStateChanged += DataGridView1_CurrentCellDirtyStateChanged;
            dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
            dataGridView1.RowPrePaint += DataGridView1_RowPrePaint;
        }

        private void LoadAcademicYears()
        {
            _loadingYears = true;
            try
            {
                // Each combo box gets its own ToList copy below, because two controls bound to the
                // same list instance share one position and would move together.
                var years = _academicYearService.GetAll(true).ToList();

                cbCurrentAcademicYear.DisplayMember = nameof(AcademicYear.YearName);
                cbCurrentAcademicYear.ValueMember = nameof(AcademicYear.AcademicYearID);
                cbCurrentAcademicYear.DataSource = years.ToList();

                cbTargetAcademicYear.DisplayMember = nameof(AcademicYear.YearName);
                cbTargetAcademicYear.ValueMember = nameof(AcademicYear.AcademicYearID);
                cbTargetAcademicYear.DataSource = years.ToList();

                // Target is the highest id and current the next one down. Example: ids 3, 5, 7
                // give target 7 and current 5. With a single year both boxes get the same id,
                // which BtnPromote_Click rejects.
                if (years.Count > 0)
                {
                    var sorted = years.OrderByDescending(x => x.AcademicYearID).ToList();
                    cbTargetAcademicYear.SelectedValue = sorted.First().AcademicYearID;

                    var previous = sorted.Skip(1).FirstOrDefault();
                    cbCurrentAcademicYear.SelectedValue = previous?.AcademicYearID ?? sorted.First().AcademicYearID;
                }
                else
                {
                    cbCurrentAcademicYear.SelectedIndex = -1;
                    cbTargetAcademicYear.SelectedIndex = -1;
                }
            }
            finally
            {
                _loadingYears = false;
            }

            // Called once after the flag is cleared, because the handler skipped the selection
            // events raised above.
            LoadEnrollments();
        }

        private void CbCurrentAcademicYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loadingYears) return;
            LoadEnrollments();
        }

        private void LoadEnrollments()
        {
            // A null, non-int or non-positive selection binds an empty list, which clears the
            // grid.
            if (!(cbCurrentAcademicYear.SelectedValue is int currentYearId) || currentYearId <= 0)
            {
                _enrollments = new BindingList<StudentEnrollment>();
                dataGridView1.DataSource = _enrollments;
                return;
            }

            _loadingEnrollments = true;
            try
            {
                // A status of 0 becomes 1 only in memory. It is saved when the user edits that row
                // or presses promote, since the click handler writes every row's status. Rows are
                // sorted by student name.
                _enrollments = new BindingList<StudentEnrollment>(
                    _promotionService
                        .GetByAcademicYear(currentYearId)
                        .Select(enrollment =>
                        {
                            if (enrollment.PromotionStatus == 0)
                            {
                                enrollment.PromotionStatus = 1;
                            }

                            return enrollment;
                        })
                        .OrderBy(x => x.StudentName)
                        .ToList());

                dataGridView1.DataSource = _enrollments;
                dataGridView1.ClearSelection();
            }
            finally
            {
                _loadingEnrollments = false;
            }
        }

        /// <summary>
        /// A combo cell otherwise pushes its value to the bound object only when it loses focus.
        /// Committing on dirty makes CellValueChanged fire right after each pick, so the change is
        /// saved at once.
        /// </summary>
        private void DataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_loadingYears || _loadingEnrollments || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Only the status column is editable; this also skips changes raised for the read-only
            // columns.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName != nameof(StudentEnrollment.PromotionStatus)) return;

            if (!(dataGridView1.Rows[e.RowIndex].DataBoundItem is StudentEnrollment enrollment)) return;

            try
            {
                _promotionService.UpdatePromotionStatus(enrollment.EnrollmentID, enrollment.PromotionStatus);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Reloading after a failed save replaces the user's unsaved choice with the
                // statuses the service returns.
                LoadEnrollments();
            }
        }

        private void DataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var row = dataGridView1.Rows[e.RowIndex];
            if (!(row.DataBoundItem is StudentEnrollment enrollment)) return;

            // Overdue installments take precedence over the promoted state. A row with both shows
            // LightCoral; a row with neither shows the grid's default back colour.
            row.DefaultCellStyle.BackColor = enrollment.HasOverdueInstallments
                ? Color.LightCoral
                : enrollment.IsAlreadyPromoted
                    ? Color.LightGray
                    : dataGridView1.DefaultCellStyle.BackColor;
        }

        /// <summary>
        /// Checks run in order: current year, target year, then that they differ. For example,
        /// current 5 and target 5 stop at the third check.
        /// </summary>
        private void BtnPromote_Click(object sender, EventArgs e)
        {
            if (!(cbCurrentAcademicYear.SelectedValue is int currentYearId) || currentYearId <= 0)
            {
                MessageBox.Show("يرجى اختيار السنة الحالية أولاً.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbCurrentAcademicYear.Focus();
                return;
            }

            if (!(cbTargetAcademicYear.SelectedValue is int targetYearId) || targetYearId <= 0)
            {
                MessageBox.Show("يرجى اختيار السنة الجديدة أولاً.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbTargetAcademicYear.Focus();
                return;
            }

            if (currentYearId == targetYearId)
            {
                MessageBox.Show("يجب أن تختلف السنة الجديدة عن السنة الحالية.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbTargetAcademicYear.Focus();
                return;
            }

            try
            {
                // Pushes any edit still open in a cell into its bound StudentEnrollment before the
                // statuses are read.
                dataGridView1.EndEdit();

                // Every row's status is written before the confirmation prompt, so these writes
                // stay in place even if the user answers No. If one write throws, the rows written
                // before it keep their new status and the rest are not sent.
                foreach (var enrollment in _enrollments)
                {
                    _promotionService.UpdatePromotionStatus(enrollment.EnrollmentID, enrollment.PromotionStatus);
                }

                var result = MessageBox.Show(
                    "سيتم إنشاء قيود جديدة للطلاب الناجحين والراسبين في السنة المختارة. هل تريد المتابعة؟",
                    "تأكيد الترفيع",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (result != DialogResult.Yes) return;

                // Works from the two year ids. The reload afterwards refreshes PromotionStateText
                // and the row colours.
                var createdCount = _promotionService.PromoteStudents(currentYearId, targetYearId);
                MessageBox.Show($"تم إنشاء {createdCount} قيد جديد بنجاح.", "نجاح", MessageBoxButtons.OK, MessageBoxIcon.Information);
                LoadEnrollments();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
