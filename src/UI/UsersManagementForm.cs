/*
 * A Windows Forms screen for managing user accounts through UserService. The grid lists every user
 * from GetAll with read-only flag columns. Double-clicking a row loads that user into the edit
 * fields, and the submit button then updates that user or adds a new one. The only state kept
 * between events is _selectedUserId: a double-click sets it and ClearForm clears it, and it
 * decides whether submit adds or updates and whether a password change is allowed. Delete and
 * toggle-active act on the grid's current row instead, which need not be the double-clicked user.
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
    public partial class UsersManagementForm : Form
    {
        private readonly UserService _userService = new();
        /// <summary>
        /// Holds the id of the user loaded by the last double-click, or null when the fields
        /// describe a new user. Null makes submit call AddUser; a value makes it call UpdateUser
        /// and allows ChangePassword.
        /// </summary>
        private int? _selectedUserId;

        public UsersManagementForm()
        {
            InitializeComponent();
            // ConfigureGrid has to run before LoadUsers, because binding with AutoGenerateColumns
            // still on would add a column for every User property.
            ConfigureGrid();
            BindEvents();
            LoadRoles();
            LoadUsers();
        }

        private void ConfigureGrid()
        {
            // With column generation off, only the columns added below appear, and each finds its
            // value through DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;

            var rowFont = new Font("29LT Riwaya", 12f);
            var headerFont = new Font("29LT Riwaya", 12f);

            dataGridView1.DefaultCellStyle.Font = rowFont;
            dataGridView1.RowsDefaultCellStyle.Font = rowFont;
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = rowFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = rowFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            // Clearing first removes any designer-made columns, so the grid holds exactly these
            // eight.
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(User.Username), HeaderText = "اسم المستخدم", Width = 150 });
            // This column is bound to the stored role key, which DataGridView1_CellFormatting
            // replaces with its display text.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(User.Role), HeaderText = "الدور", Width = 90 });
            AddFlagColumn(nameof(User.IsActive), "مفعل");
            AddFlagColumn(nameof(User.CanAccessReports), "التقارير");
            AddFlagColumn(nameof(User.CanAccessPayments), "المدفوعات");
            AddFlagColumn(nameof(User.CanAccessExpenses), "المصروفات");
            AddFlagColumn(nameof(User.CanEditStudentData), "تعديل الطلاب");
            AddFlagColumn(nameof(User.CanAddStudentData), "إضافة الطلاب");
        }

        /// <summary>
        /// The column is read-only, so the grid never writes a flag back. Flags change only through
        /// the checkboxes and submit.
        /// </summary>
        private void AddFlagColumn(string propertyName, string headerText)
        {
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn
            {
                DataPropertyName = propertyName,
                HeaderText = headerText,
                Width = 85,
                ReadOnly = true
            });
        }

        private void BindEvents()
        {
            btnSubmit.Click += BtnSubmit_Click;
            btnDelete.Click += BtnDelete_Click;
            btnChangePassword.Click += BtnChangePassword_Click;
            btnToggleActive.Click += BtnToggleActive_Click;
            dataGridView1.CellDoubleClick += DataGridView1_CellDoubleClick;
            dataGridView1.CellFormatting += DataGridView1_CellFormatting;
        }

        private void LoadRoles()
        {
            // Each pair shows its Value and yields its Key, so SelectedValue is always the stored
            // role key ("User" or "Admin").
            cbRole.DisplayMember = "Value";
            cbRole.ValueMember = "Key";
            cbRole.DataSource = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("User", "مستخدم"),
                new KeyValuePair<string, string>("Admin", "مدير")
            };
            cbRole.SelectedValue = "User";
        }

        private void LoadUsers()
        {
            // Each reload fetches all users again and binds a fresh list, so the grid reflects the
            // service after every change.
            dataGridView1.DataSource = new BindingList<User>(_userService.GetAll().ToList());
            dataGridView1.ClearSelection();
            // With no current cell, CurrentRow is null, and delete or toggle warns until the user
            // clicks a row.
            dataGridView1.CurrentCell = null;
        }

        private void DataGridView1_CellFormatting(object? sender, DataGridViewCellFormattingEventArgs e)
        {
            // Roles are stored as Admin or User and shown in Arabic.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName == nameof(User.Role) && e.Value is string role)
            {
                // Any value other than exactly "Admin" shows the user label, so "admin" or an
                // unknown role is displayed as a plain user.
                e.Value = role == "Admin" ? "مدير" : "مستخدم";
                e.FormattingApplied = true;
            }
        }

        private void DataGridView1_CellDoubleClick(object? sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives RowIndex -1.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (dataGridView1.Rows[e.RowIndex].DataBoundItem is not User user)
            {
                return;
            }

            _selectedUserId = user.UserID;
            txtUsername.Text = user.Username;
            // The name is fixed once the user exists; only role and permissions are edited.
            txtUsername.Enabled = false;
            txtPassword.Clear();
            // Any role other than "Admin" selects "User", so the combo box always receives one of
            // its two keys.
            cbRole.SelectedValue = user.Role == "Admin" ? "Admin" : "User";
            // The flags are stored as ints. Only exactly 1 ticks the box, so a stored 2 loads as
            // unticked and is saved back as 0.
            chkCanAccessReports.Checked = user.CanAccessReports == 1;
            chkCanAccessPayments.Checked = user.CanAccessPayments == 1;
            chkCanAccessExpenses.Checked = user.CanAccessExpenses == 1;
            chkCanEditStudentData.Checked = user.CanEditStudentData == 1;
            chkCanAddStudentData.Checked = user.CanAddStudentData == 1;
        }

        private void BtnSubmit_Click(object? sender, EventArgs e)
        {
            var username = txtUsername.Text.Trim();
            // If nothing is selected, or the value is not a string, the role falls back to "User".
            var role = cbRole.SelectedValue as string ?? "User";

            // In edit mode the username box is disabled but still holds the loaded name, so this
            // check matters only when adding.
            if (string.IsNullOrWhiteSpace(username))
            {
                MessageBox.Show("يرجى إدخال اسم المستخدم.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUsername.Focus();
                return;
            }

            try
            {
                if (_selectedUserId.HasValue)
                {
                    // The user is fetched again by id rather than taken from the grid row, so the
                    // changes apply to the service's current copy. If that user has since gone,
                    // the thrown message is shown by the catch below.
                    var user = _userService.GetAll().FirstOrDefault(x => x.UserID == _selectedUserId.Value)
                        ?? throw new Exception("المستخدم غير موجود");

                    // This branch changes only the role and the flags; the username and password
                    // stay as stored.
                    user.Role = role;
                    user.CanAccessReports = chkCanAccessReports.Checked ? 1 : 0;
                    user.CanAccessPayments = chkCanAccessPayments.Checked ? 1 : 0;
                    user.CanAccessExpenses = chkCanAccessExpenses.Checked ? 1 : 0;
                    user.CanEditStudentData = chkCanEditStudentData.Checked ? 1 : 0;
                    user.CanAddStudentData = chkCanAddStudentData.Checked ? 1 : 0;
                    _userService.UpdateUser(user);
                }
                else
                {
                    // The password is passed exactly as typed, and the form does not check it
                    // here.
                    _userService.AddUser(
                        username,
                        txtPassword.Text,
                        role,
                        chkCanAccessReports.Checked,
                        chkCanAccessPayments.Checked,
                        chkCanAccessExpenses.Checked,
                        chkCanEditStudentData.Checked,
                        chkCanAddStudentData.Checked);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // On failure, the form keeps everything entered so it can be corrected, and it
                // skips the reset and reload.
                return;
            }

            // The reset comes before the reload, and it returns the form to add mode.
            ClearForm();
            LoadUsers();
        }

        private void BtnChangePassword_Click(object? sender, EventArgs e)
        {
            // This needs the double-clicked user, not the grid's current row.
            if (!_selectedUserId.HasValue)
            {
                MessageBox.Show("يرجى اختيار مستخدم بالنقر المزدوج عليه أولاً.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only an empty box is refused; a password made of spaces is passed on as typed.
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show("يرجى إدخال كلمة المرور الجديدة.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Focus();
                return;
            }

            try
            {
                _userService.ChangePassword(_selectedUserId.Value, txtPassword.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MessageBox.Show("تم تغيير كلمة المرور بنجاح.", "نجاح", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // No reload is needed, because the grid does not show passwords.
            ClearForm();
        }

        private void BtnToggleActive_Click(object? sender, EventArgs e)
        {
            // This uses the grid's current row, independent of _selectedUserId.
            if (dataGridView1.CurrentRow?.DataBoundItem is not User selectedUser)
            {
                MessageBox.Show("يرجى تحديد مستخدم.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // The requested state is the opposite of the stored one. For example, IsActive 1
                // asks for false, while 0 or any other value asks for true.
                _userService.ToggleActive(selectedUser.UserID, selectedUser.IsActive != 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The edit fields are left untouched, so a user loaded for editing stays loaded.
            LoadUsers();
        }

        private void BtnDelete_Click(object? sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow?.DataBoundItem is not User selectedUser)
            {
                MessageBox.Show("يرجى تحديد مستخدم للحذف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                _userService.Delete(selectedUser.UserID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Clearing drops _selectedUserId, so a later submit cannot try to update the deleted
            // id.
            ClearForm();
            LoadUsers();
        }

        /// <summary>
        /// Returns the form to add mode, re-enabling the username box, which a double-click
        /// disabled.
        /// </summary>
        private void ClearForm()
        {
            _selectedUserId = null;
            txtUsername.Enabled = true;
            txtUsername.Clear();
            txtPassword.Clear();
            cbRole.SelectedValue = "User";
            chkCanAccessReports.Checked = false;
            chkCanAccessPayments.Checked = false;
            chkCanAccessExpenses.Checked = false;
            chkCanEditStudentData.Checked = false;
            chkCanAddStudentData.Checked = false;
            txtUsername.Focus();
        }
    }
}
