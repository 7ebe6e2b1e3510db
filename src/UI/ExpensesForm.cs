/*
 * Records expenses through an input panel beside a grid of all expenses from ExpenseService. The
 * payment-method and expense-item combo boxes list only active entries and start with nothing
 * chosen. Double-clicking a row loads it into the inputs and stores its id in _selectedExpenseId.
 * Submit validates the inputs, then calls Update with that id or Add without one, and finally
 * clears the form and reloads the grid. The add-item button creates an expense item from an input
 * box, reloads the item list and selects the new entry. Service exceptions appear as warnings and
 * leave the inputs as they were.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Tornevex.Models;
using Tornevex.Services;

namespace Tornevex.UI
{
    public partial class ExpensesForm : Form
    {
        private readonly ExpenseService _expenseService = new();
        private readonly PaymentMethodService _paymentMethodService = new();
        private readonly ExpenseItemService _expenseItemService = new();
        /// <summary>
        /// Id of the expense being edited; null means submit adds. Only the double-click handler
        /// sets it, and ClearForm resets it.
        /// </summary>
        private int? _selectedExpenseId;

        public ExpensesForm()
        {
            InitializeComponent();
            // Columns and handlers are set before data is bound. Auto generation is off, so only
            // the six columns below appear.
            ConfigureGrid();
            BindEvents();
            LoadPaymentMethods();
            LoadExpenseItems();
            LoadExpenses();
        }

        private void ConfigureGrid()
        {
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

            dataGridView1.Columns.Clear();
            // ExpenseDate is text, so it is shown exactly as stored.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Expense.ExpenseDate), HeaderText = "التاريخ", Width = 120 });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Expense.Description), HeaderText = "البيان", Width = 200 });
            // N2 shows two decimals with the current culture's separators; 1234.5 shows as
            // 1,234.50 under an English culture.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(Expense.Amount),
                HeaderText = "المبلغ",
                Width = 110,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N2" }
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Expense.Notes), HeaderText = "ملاحظات", Width = 160 });
            // The grid shows the names; the ids used to select combo entries come from the same
            // Expense object.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Expense.PaymentMethodName), HeaderText = "طريقة الدفع", Width = 130 });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(Expense.ExpenseItemName), HeaderText = "البند", Width = 130 });
        }

        private void BindEvents()
        {
            btnSubmit.Click += BtnSubmit_Click;
            btnDelete.Click += BtnDelete_Click;
            btnAddItem.Click += BtnAddItem_Click;
            dataGridView1.CellDoubleClick += DataGridView1_CellDoubleClick;
        }

        private void LoadPaymentMethods()
        {
            // DisplayMember and ValueMember are set before DataSource, so SelectedValue yields the
            // int id that submit checks for.
            cbPaymentMethod.DisplayMember = nameof(PaymentMethod.MethodName);
            cbPaymentMethod.ValueMember = nameof(PaymentMethod.PaymentMethodID);
            cbPaymentMethod.DataSource = _paymentMethodService.GetAll(includeInactive: false).ToList();
            // Nothing is preselected, so the user must choose a method or submit refuses.
            cbPaymentMethod.SelectedIndex = -1;
        }

        private void LoadExpenseItems()
        {
            cbExpenseItem.DisplayMember = nameof(ExpenseItem.ItemName);
            cbExpenseItem.ValueMember = nameof(ExpenseItem.ExpenseItemID);
            cbExpenseItem.DataSource = _expenseItemService.GetAll(includeInactive: false).ToList();
            cbExpenseItem.SelectedIndex = -1;
        }

        private void LoadExpenses()
        {
            dataGridView1.DataSource = new BindingList<Expense>(_expenseService.GetAll().ToList());
            dataGridView1.ClearSelection();
            dataGridView1.CurrentCell = null;
        }

        private void DataGridView1_CellDoubleClick(object? sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (dataGridView1.Rows[e.RowIndex].DataBoundItem is not Expense expense)
            {
                return;
            }

            _selectedExpenseId = expense.ExpenseID;
            // The stored text is expected in yyyy-MM-dd form. Text that does not parse falls back
            // to today instead of throwing.
            dtpExpenseDate.Value = DateTime.TryParseExact(expense.ExpenseDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var expenseDate)
                ? expenseDate
                : DateTime.Today;
            txtDescription.Text = expense.Description;
            // Invariant "0.##" turns 150.5 into "150.5" and 200 into "200", which submit parses
            // back with the same culture.
            txtAmount.Text = expense.Amount.ToString("0.##", CultureInfo.InvariantCulture);
            txtNotes.Text = expense.Notes ?? string.Empty;
            // A null id is passed as 0 so that SelectedValue always receives an int.
            cbPaymentMethod.SelectedValue = expense.PaymentMethodID ?? 0;
            cbExpenseItem.SelectedValue = expense.ExpenseItemID ?? 0;
        }

        private void BtnSubmit_Click(object? sender, EventArgs e)
        {
            var description = txtDescription.Text.Trim();

            if (string.IsNullOrWhiteSpace(description))
            {
                MessageBox.Show("يرجى إدخال بيان المصروف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDescription.Focus();
                return;
            }

            // A comma is taken as the decimal point.
            if (!double.TryParse(txtAmount.Text.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
            {
                // Inputs like "abc", "0" or "-3" reach this message. "12,5" passes as 12.5, but
                // "1,234.5" becomes "1.234.5" and fails.
                MessageBox.Show("يرجى إدخال مبلغ صحيح.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAmount.Focus();
                return;
            }

            // With SelectedIndex at -1, SelectedValue is not an int, so the pattern fails and the
            // user is asked to pick.
            if (cbPaymentMethod.SelectedValue is not int paymentMethodId)
            {
                MessageBox.Show("يرجى اختيار طريقة الدفع.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbPaymentMethod.Focus();
                return;
            }

            if (cbExpenseItem.SelectedValue is not int expenseItemId)
            {
                MessageBox.Show("يرجى اختيار البند.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cbExpenseItem.Focus();
                return;
            }

            try
            {
                // The notes text is passed untrimmed, unlike the description.
                if (_selectedExpenseId.HasValue)
                {
                    _expenseService.Update(_selectedExpenseId.Value, dtpExpenseDate.Value, description, amount, txtNotes.Text, paymentMethodId, expenseItemId);
                }
                else
                {
                    _expenseService.Add(dtpExpenseDate.Value, description, amount, txtNotes.Text, paymentMethodId, expenseItemId);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ClearForm();
            LoadExpenses();
        }

        private void BtnDelete_Click(object? sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow?.DataBoundItem is not Expense selectedExpense)
            {
                MessageBox.Show("يرجى تحديد مصروف للحذف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Delete acts on the grid's current row, not on _selectedExpenseId. After a reload
                // there is no current row until the user clicks one.
                _expenseService.Delete(selectedExpense.ExpenseID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ClearForm();
            LoadExpenses();
        }

        private void BtnAddItem_Click(object? sender, EventArgs e)
        {
            // InputBox returns an empty string on cancel, so cancelling and blank input both do
            // nothing.
            var itemName = Interaction.InputBox("أدخل اسم البند الجديد", "إضافة بند", string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(itemName))
            {
                return;
            }

            try
            {
                // Add returns the new item's id. Reloading resets the combo to no selection, so
                // the id is selected only after the reload. This replaces any item chosen earlier.
                int expenseItemId = _expenseItemService.Add(itemName);
                LoadExpenseItems();
                cbExpenseItem.SelectedValue = expenseItemId;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ClearForm()
        {
            _selectedExpenseId = null;
            // The date resets to today for the next entry.
            dtpExpenseDate.Value = DateTime.Today;
            txtDescription.Clear();
            txtAmount.Clear();
            txtNotes.Clear();
            cbPaymentMethod.SelectedIndex = -1;
            cbExpenseItem.SelectedIndex = -1;
            txtDescription.Focus();
        }
    }
}
