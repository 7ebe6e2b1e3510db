/*
 * Manages students: a grid lists every student, a side panel adds or edits one, and each row's
 * button opens that student's payment dashboard. The constructor fills the grid and the section,
 * class and year lists from the services, then applies the user's rights. Double-clicking a row
 * stores its id in _selectedStudentId, which switches the panel from add mode to edit mode and
 * hides the installment fields. Save and delete both go through StudentService, then reset the
 * panel and reload the whole list. The class list depends on the chosen section, and the read-only
 * fees box follows the chosen class.
 */
using Dapper;
using Tornevex.Helpers;
using Tornevex.Models;
using Tornevex.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Tornevex.UI;

public partial class StudentsForm : Form
{
    /// <summary>
    /// Name of the payment button column, shared by the cursor, click and column setup code so they
    /// pick out the same column.
    /// </summary>
    private const string DashboardColumnName = "colDashboard";

    private readonly StudentService _studentService = new StudentService();

    private readonly ClassService _classService = new ClassService();
    private readonly SectionService _sectionService = new SectionService();

    private readonly AcademicYearService _academicYearService = new AcademicYearService();


    /// <summary>
    /// Null means the panel is adding a new student; a value means it is editing that student. Only
    /// a row double-click sets it, and only ClearForm clears it.
    /// </summary>
    private int? _selectedStudentId;
    /// <summary>
    /// Every class from the service, not just the current section's, so fee lookup and the
    /// class-to-section check on save can find any class id.
    /// </summary>
    private List<Class> _classes = new List<Class>();
    private List<Section> _sections = new List<Section>();
    /// <summary>
    /// Unfiltered copy of the student list; the search box filters this in memory instead of
    /// querying the service again.
    /// </summary>
    private List<StudentListItem> _allStudents = new List<StudentListItem>();
    public StudentsForm()
    {
        InitializeComponent();
        ConfigureGrid();
        // Handlers are attached before the loads below, so they are already live when the combo
        // boxes receive their data sources.
        BindEvents();
        LoadSections();
        // Runs after LoadSections because the class list is filtered by the selected section; with
        // none selected at start it stays empty.
        LoadClasses();
        LoadAcademicYears();
        LoadStudents();
        // Index 0 is the first interval entry, which save turns into a one-month gap.
        cbInstallmentInterval.SelectedIndex = 0;

        UpdateFirstInstallmentVisibility();
        ApplyStudentPermissions();
    }

    private void ConfigureGrid()
    {
        // With auto-generation off, only the seven columns added below appear, and each
        // DataPropertyName must match a StudentListItem property name or that column stays blank.
        dataGridView1.AutoGenerateColumns = false;
        dataGridView1.AllowUserToAddRows = false;
        dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dataGridView1.MultiSelect = false;
        // This undoes the designer's read-only grid; the text columns below set ReadOnly
        // themselves, and the button column has no such setting.
        dataGridView1.ReadOnly = false;
        var bodyFont = new System.Drawing.Font("29LT Riwaya", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        var headerFont = new System.Drawing.Font("29LT Riwaya", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        dataGridView1.DefaultCellStyle.Font = bodyFont;
        dataGridView1.RowsDefaultCellStyle.Font = bodyFont;
        dataGridView1.AlternatingRowsDefaultCellStyle.Font = bodyFont;
        dataGridView1.RowTemplate.DefaultCellStyle.Font = bodyFont;
        dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;
        dataGridView1.Columns.Clear();
        dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
        {
            DataPropertyName = "FullName",
            HeaderText = "اسم الطالب",
            Width = 180,
            ReadOnly = true
        });
        dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
        {
            DataPropertyName = "Phone",
            HeaderText = "رقم الهاتف",
            Width = 150,
            ReadOnly = true
        });
        dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
        {
            DataPropertyName = "ClassName",
            HeaderText = "الصف الدراسي",
            Width = 150,
            ReadOnly = true
        });
        dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
        {
            DataPropertyName = "SectionName",
            HeaderText = "القسم",
            Width = 120,
            ReadOnly = true
        });

        dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
        {
            DataPropertyName = "AcademicYearName",
            HeaderText = "السنة الدراسية",
            Width = 170,
            ReadOnly = true
        });
        dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
        {
            DataPropertyName = "RegistrationDate",
            HeaderText = "تاريخ التسجيل",
            Width = 160,
            ReadOnly = true
        });
        // Every row shows the same caption on this button because UseColumnTextForButtonValue is
        // set; clicks on it are handled in DataGridView1_CellContentClick.
        dataGridView1.Columns.Add(new DataGridViewButtonColumn
        {
            Name = DashboardColumnName,
            HeaderText = "",
            Width = 150,
            Text = "معلومات الدفع",
            UseColumnTextForButtonValue = true
        });
    }

    private void BindEvents()
    {
        btnSubmit.Click += BtnSubmit_Click;
        btnDelete.Click += BtnDelete_Click;
        dataGridView1.CellDoubleClick += DataGridView1_CellDoubleClick;

        dataGridView1.CellMouseMove += DataGridView1_CellMouseMove;
        dataGridView1.MouseLeave += DataGridView1_MouseLeave;


        txtPhone.KeyPress += DigitsOnly_KeyPress;
        txtDiscount.KeyPress += DecimalOnly_KeyPress;
        txtSearch.TextChanged += TxtSearch_TextChanged;
        dataGridView1.CellContentClick += DataGridView1_CellContentClick;
        cbClass.SelectedIndexChanged += CbClass_SelectedIndexChanged;
        cbSection.SelectedIndexChanged += CbSection_SelectedIndexChanged;
    }

    private void LoadSections(int? selectedSectionId = null)
    {
        // Re-reads sections each call and restores the requested one only if it is still present;
        // otherwise the combo is left with nothing selected.
        _sections = _sectionService.GetAll().ToList();
        cbSection.DisplayMember = "SectionName";
        cbSection.ValueMember = "SectionID";
        cbSection.DataSource = _sections;

        if (selectedSectionId.HasValue && _sections.Any(x => x.SectionID == selectedSectionId.Value))
        {
            cbSection.SelectedValue = selectedSectionId.Value;
        }
        else
        {
            cbSection.SelectedIndex = -1;
        }
    }

    /// <summary>
    /// لوغيرت الماوس المؤشر اللي شكله السهم لما المستخدم يمشي على عمود "معلومات الدفع" بخليه يصير يد صغيرة عشان يعرف إنه يقدر يضغط هون.
    /// </summary>
    private void DataGridView1_CellMouseMove(object? sender, DataGridViewCellMouseEventArgs e)
    {
        // Header cells have row index -1 and row header cells column index -1, so both keep the
        // default cursor.
        var isDashboardCell =
            e.RowIndex >= 0 &&
            e.ColumnIndex >= 0 &&
            dataGridView1.Columns[e.ColumnIndex].Name == DashboardColumnName;

        dataGridView1.Cursor = isDashboardCell ? Cursors.Hand : Cursors.Default;
    }

    /// <summary>
    /// لما الماوس يطلع برا من الجدول بنرجع الشكل العادي للمؤشر.
    /// </summary>
    private void DataGridView1_MouseLeave(object? sender, EventArgs e)
    {
        dataGridView1.Cursor = Cursors.Default;
    }

    private void BtnClasses_Click(object? sender, EventArgs e)
    {
        using var form = new ClassesForm();
        form.ShowDialog(this);
        // Classes are reloaded after the dialog closes, and students too, so changed class names
        // and fees show in the combo and the grid.
        LoadClasses();
        LoadStudents();
    }

    private void BtnPaymentMethods_Click(object? sender, EventArgs e)
    {
        using var form = new PaymentMethodsForm();
        form.ShowDialog(this);
    }

    private void BtnPayments_Click(object? sender, EventArgs e)
    {
        using var form = new PaymentForm();
        form.ShowDialog(this);
    }

    private void DataGridView1_CellContentClick(object? sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
        {
            return;
        }

        if (dataGridView1.Columns[e.ColumnIndex].Name != DashboardColumnName)
        {
            return;
        }

        // DataBoundItem is the StudentListItem from the BindingList built in ApplySearchFilter;
        // the pattern check skips any row without one.
        if (dataGridView1.Rows[e.RowIndex].DataBoundItem is not StudentListItem selectedStudent)
        {
            return;
        }

        // The dashboard is modal and disposed on return; the grid is not reloaded afterwards.
        using var dashboard = new DashboardForm(selectedStudent.StudentID);
        dashboard.ShowDialog(this);
    }

    private void LoadClasses()
    {
        _classes = _classService.GetAll().ToList();
        // Section ids of zero or less, or no selection at all, count as no section, and then the
        // class combo gets an empty list.
        var selectedSectionId = cbSection.SelectedValue is int sectionId && sectionId > 0 ? sectionId : (int?)null;
        var filteredClasses = selectedSectionId.HasValue
            ? _classes.Where(x => x.SectionID == selectedSectionId.Value).ToList()
            : new List<Class>();

        cbClass.DisplayMember = "ClassName";
        cbClass.ValueMember = "ClassID";
        cbClass.DataSource = filteredClasses;
        // Selection and fees are cleared after each reload, so a caller that wants to keep a class
        // must select it again, as CbSection_SelectedIndexChanged does.
        cbClass.SelectedIndex = -1;
        UpdateSelectedClassFees();
    }

    private void CbSection_SelectedIndexChanged(object? sender, EventArgs e)
    {
        // The class id is captured before LoadClasses replaces the list and clears the selection.
        // If the new section's list still holds that class it is selected again; otherwise the
        // class and its fees stay empty.
        var selectedClassId = cbClass.SelectedValue is int classId && classId > 0 ? classId : (int?)null;
        LoadClasses();

        if (selectedClassId.HasValue
            && cbClass.DataSource is IEnumerable<Class> classes
            && classes.FirstOrDefault(x => x.ClassID == selectedClassId.Value) is not null)
        {
            cbClass.SelectedValue = selectedClassId.Value;
        }
    }

    private void LoadAcademicYears()
    {
        // Inactive years are left out, so a student whose year is inactive gets no year selected
        // on double-click and must pick one before saving.
        var academicYears = _academicYearService.GetAll(includeInactive: false).ToList();
        cbAcademicYear.DisplayMember = "YearName";
        cbAcademicYear.ValueMember = "AcademicYearID";
        cbAcademicYear.DataSource = academicYears;
        cbAcademicYear.SelectedIndex = -1;
    }
    private void LoadStudents()
    {
        _allStudents = _studentService.GetAll().ToList();
        ApplySearchFilter();
        // Clearing the selection and the current cell keeps a reloaded row from looking chosen
        // or being deleted.
        dataGridView1.ClearSelection();
        dataGridView1.CurrentCell = null;
    }

    private void TxtSearch_TextChanged(object? sender, EventArgs e)
    {
        ApplySearchFilter();
    }

    private void ApplySearchFilter()
    {
        // Matching is a case-insensitive substring test on name, phone, section, class and year,
        // but not on registration date. For example, searching "07" keeps any student whose phone
        // contains 07. A blank or whitespace-only search shows every student.
        var searchText = txtSearch.Text.Trim();
        IEnumerable<StudentListItem> filteredStudents = _allStudents;

        if (!string.IsNullOrWhiteSpace(searchText))
        {
            filteredStudents = _allStudents.Where(s =>
                (!string.IsNullOrWhiteSpace(s.FullName) && s.FullName.Contains(searchText, StringComparison.OrdinalIgnoreCase)) ||
                (!string.IsNullOrWhiteSpace(s.Phone) && s.Phone.Contains(searchText, StringComparison.OrdinalIgnoreCase)) ||
                (!string.IsNullOrWhiteSpace(s.SectionName) && s.SectionName.Contains(searchText, StringComparison.OrdinalIgnoreCase)) ||
                (!string.IsNullOrWhiteSpace(s.ClassName) && s.ClassName.Contains(searchText, StringComparison.OrdinalIgnoreCase)) ||
                (!string.IsNullOrWhiteSpace(s.AcademicYearName) && s.AcademicYearName.Contains(searchText, StringComparison.OrdinalIgnoreCase)));
        }

        // A new BindingList is bound on every keystroke, which rebinds the grid and drops the
        // current selection.
        dataGridView1.DataSource = new BindingList<StudentListItem>(filteredStudents.ToList());
    }

    private void ClearForm()
    {
        // Clearing the id puts the panel back in add mode; UpdateFirstInstallmentVisibility below
        // relies on that and must run after it.
        _selectedStudentId = null;
        txtName.Clear();
        txtPhone.Clear();
        txtDiscount.Clear();
        cbSection.SelectedIndex = -1;
        cbClass.SelectedIndex = -1;
        cbAcademicYear.SelectedIndex = -1;
        txtClassFees.Clear();
        dateTimePicker1.Value = DateTime.Today;
        dateTimePickerFirstInstallment.Value = DateTime.Today;
        cbInstallmentInterval.SelectedIndex = 0;
        UpdateFirstInstallmentVisibility();
        txtName.Focus();
    }

    /// <summary>
    /// بتخفي أو بټبين خيارات الأقساط (استحقاق أول قسط والفترة بينهم)
    /// </summary>
    private void UpdateFirstInstallmentVisibility()
    {
        // Installment fields are shown only in add mode; the edit path still sends their values,
        // set to today and the chosen interval.
        bool isVisible = !_selectedStudentId.HasValue;
        label5.Visible = isVisible;
        dateTimePickerFirstInstallment.Visible = isVisible;
        labelInstallmentInterval.Visible = isVisible;
        cbInstallmentInterval.Visible = isVisible;
    }

    private void DigitsOnly_KeyPress(object? sender, KeyPressEventArgs e)
    {
        // Control characters such as backspace are let through so editing still works; every other
        // non-digit is discarded.
        if (char.IsControl(e.KeyChar))
        {
            return;
        }

        if (char.IsDigit(e.KeyChar))
        {
            return;
        }

        e.Handled = true;
    }

    /// <summary>
    /// السماح بإدخال الأرقام والفاصلة العشرية في الحقل
    /// </summary>
    private void DecimalOnly_KeyPress(object? sender, KeyPressEventArgs e)
    {
        if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
        {
            return;
        }

        // Accepts '.', ',' or the culture's own separator, but only while the box holds none of
        // them. Typing "12" then "." gives "12."; a later "," is then rejected. This checks
        // txtDiscount directly, not the sender.
        var decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        var currentText = txtDiscount.Text;

        if ((e.KeyChar.ToString() == decimalSeparator || e.KeyChar == '.' || e.KeyChar == ',') &&
            !currentText.Contains(decimalSeparator) &&
            !currentText.Contains('.') &&
            !currentText.Contains(','))
        {
            return;
        }

        e.Handled = true;
    }

    private void CbClass_SelectedIndexChanged(object? sender, EventArgs e)
    {
        UpdateSelectedClassFees();
    }

    /// <summary>
    /// بتجيب رسوم الصف من قائمة الصفوف وبتعبي الحقل تلقائيا حسب الصف المختار
    /// </summary>
    private void UpdateSelectedClassFees()
    {
        // SelectedValue is an int only once a class item is selected; with no selection the fees
        // box is emptied. The fee uses the N2 format, so 1500 shows as "1,500.00" in an en-US
        // culture.
        if (cbClass.SelectedValue is int classId)
        {
            var selectedClass = _classes.FirstOrDefault(x => x.ClassID == classId);
            txtClassFees.Text = selectedClass?.Fees.ToString("N2") ?? string.Empty;
        }
        else
        {
            txtClassFees.Clear();
        }
    }

    /// <summary>
    /// بتملأ الحقول بيانات الطالب من الجدول، وبتحط التاريخ الحالي لتاريخ استحقاق أول قسط بشكل افتراضي
    /// </summary>
    private void DataGridView1_CellDoubleClick(object? sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
        {
            return;
        }

        if (dataGridView1.Rows[e.RowIndex].DataBoundItem is not StudentListItem selectedStudent)
        {
            return;
        }

        _selectedStudentId = selectedStudent.StudentID;
        txtName.Text = selectedStudent.FullName;
        txtPhone.Text = selectedStudent.Phone;
        // Section is set before class because selecting the section reloads the class list;
        // setting the class first would lose it.
        cbSection.SelectedValue = selectedStudent.SectionID;
        cbClass.SelectedValue = selectedStudent.ClassID;
        // "0.##" drops trailing zeros: 12.50 shows as "12.5" and 0 as "0", which the save parser
        // reads back.
        txtDiscount.Text = selectedStudent.DiscountAmount.ToString("0.##");

        if (selectedStudent.AcademicYearID > 0)
        {
            cbAcademicYear.SelectedValue = selectedStudent.AcademicYearID;
        }
        else
        {
            cbAcademicYear.SelectedIndex = -1;
        }

        // The stored date is a string parsed with the current culture; if parsing fails, today's
        // date is shown instead.
        if (DateTime.TryParse(selectedStudent.RegistrationDate, out var regDate))
        {
            dateTimePicker1.Value = regDate;
        }
        else
        {
            dateTimePicker1.Value = DateTime.Today;
        }

        dateTimePickerFirstInstallment.Value = DateTime.Today;

        UpdateFirstInstallmentVisibility();
    }

    /// <summary>
    /// دالة الحفظ اللي بتشتغل لما ضغط زر "حفظ" حسب وضع الواجهة 
    /// </summary>
    private void BtnSubmit_Click(object? sender, EventArgs e)
    {
        var currentUser = Session.CurrentUser;
        // Admin gets both rights whatever its flags are; for others, a flag of exactly 1 grants
        // the right, and a missing session grants neither. Add or edit right is chosen by the
        // panel's mode.
        var isAdmin = string.Equals(currentUser?.Role, "Admin", StringComparison.OrdinalIgnoreCase);
        var canAdd = isAdmin || currentUser?.CanAddStudentData == 1;
        var canEdit = isAdmin || currentUser?.CanEditStudentData == 1;

        if (_selectedStudentId.HasValue && !canEdit)
        {
            MessageBox.Show("ليس لديك صلاحية تعديل بيانات الطالب.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        if (!_selectedStudentId.HasValue && !canAdd)
        {
            MessageBox.Show("ليس لديك صلاحية إضافة بيانات الطالب.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        var fullName = txtName.Text.Trim();
        if (string.IsNullOrWhiteSpace(fullName))
        {
            MessageBox.Show("يرجى إدخال اسم الطالب.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtName.Focus();
            return;
        }

        var phone = txtPhone.Text.Trim();
        if (string.IsNullOrWhiteSpace(phone))
        {
            MessageBox.Show("يرجى إدخال رقم الهاتف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtPhone.Focus();
            return;
        }

        // Checks run in panel order and stop at the first failure, focusing the field at fault.
        if (cbClass.SelectedValue is not int classId || classId <= 0)
        {
            MessageBox.Show("يرجى اختيار الصف الدراسي.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            cbClass.Focus();
            return;
        }

        if (cbSection.SelectedValue is not int sectionId || sectionId <= 0)
        {
            MessageBox.Show("يرجى اختيار القسم.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            cbSection.Focus();
            return;
        }

        // Checked against the full class cache so a class from another section cannot be saved,
        // even if it was selected before the section changed.
        var selectedClass = _classes.FirstOrDefault(x => x.ClassID == classId);
        if (selectedClass == null || selectedClass.SectionID != sectionId)
        {
            MessageBox.Show("الصف المختار لا يتبع القسم المحدد.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            cbClass.Focus();
            return;
        }

        if (cbAcademicYear.SelectedValue is not int academicYearId || academicYearId <= 0)
        {
            MessageBox.Show("يرجى اختيار السنة الدراسية.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            cbAcademicYear.Focus();
            return;
        }

        var discountAmountText = txtDiscount.Text.Trim();
        double discountAmount = 0;
        if (!string.IsNullOrWhiteSpace(discountAmountText))
        {
            // Commas become dots and the text is parsed with the invariant culture, so "12,5" and
            // "12.5" both give 12.5. AllowDecimalPoint allows no sign or thousands separators, so
            // such input is rejected.
            var invariantDiscountText = discountAmountText.Replace(',', '.');
            if (!double.TryParse(invariantDiscountText, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out discountAmount) ||
                discountAmount < 0)
            {
                MessageBox.Show("يرجى إدخال قيمة تخفيض صحيحة.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDiscount.Focus();
                return;
            }
        }

        try
        {
            var student = new Tornevex.DAL.Entities.Student
            {
                StudentID = _selectedStudentId ?? 0,
                FullName = fullName,
                Phone = phone,
                ClassID = classId,
                AcademicYearID = academicYearId,
                DiscountAmount = discountAmount,
                RegistrationDate = dateTimePicker1.Value.ToString("yyyy-MM-dd"),
                FirstInstallmentDueDate = dateTimePickerFirstInstallment.Value.ToString("yyyy-MM-dd"),
                InstallmentIntervalMonths = cbInstallmentInterval.SelectedIndex >= 0 ? cbInstallmentInterval.SelectedIndex + 1 : 1,
            };

            if (_selectedStudentId.HasValue)
            {
                _studentService.UpdateStudent(student);
            }
            else
            {
                _studentService.CreateStudent(student);
            }
        }
        catch (Exception exception)
        {
            // On failure the message is shown and the panel keeps its input so the user can
            // correct it and save again.
            MessageBox.Show(exception.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        ClearForm();
        LoadStudents();
    }

    private void BtnDelete_Click(object? sender, EventArgs e)
    {
        // Deletes the grid's current row, which need not be the student loaded into the panel by a
        // double-click.
        if (dataGridView1.CurrentRow?.DataBoundItem is not StudentListItem selectedStudent)
        {
            MessageBox.Show("يرجى تحديد طالب للحذف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        try
        {
            _studentService.DeleteStudent(selectedStudent.StudentID);
        }
        catch (Exception exception)
        {
            MessageBox.Show(exception.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // After a delete the panel is cleared too, so an edit of the removed student cannot be
        // saved.
        ClearForm();
        LoadStudents();
    }

    private void btnAddAcademicYear_Click(object? sender, EventArgs e)
    {
        using AcademicYearsForm form = new AcademicYearsForm();
        form.ShowDialog(this);
        // The year list is reloaded after the dialog closes so years added there can be picked,
        // and the year selection is cleared.
        LoadAcademicYears();
    }

    /// <summary>
    /// تحديد إمكانيات الوصول لإضافة بيانات طالب وتعديلها حسب صلاحيات أدمن / موظف
    /// </summary>
    private void ApplyStudentPermissions()
    {
        var currentUser = Session.CurrentUser;
        var isAdmin = string.Equals(currentUser?.Role, "Admin", StringComparison.OrdinalIgnoreCase);

        if (isAdmin)
        {
            return;
        }

        var canAdd = currentUser?.CanAddStudentData == 1;
        var canEdit = currentUser?.CanEditStudentData == 1;

        // A user with no session or with neither right gets a disabled save button, and one
        // without the edit right a disabled delete button. The Admin role match ignores case.
        btnSubmit.Enabled = canAdd || canEdit;
        btnDelete.Enabled = canEdit;
    }
}
