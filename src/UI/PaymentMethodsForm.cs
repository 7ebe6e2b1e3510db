/*
 * Lets the user list, add, edit and delete payment methods through PaymentMethodService, shown in
 * a read-only grid. The constructor builds the grid columns before binding data, then wires events
 * and loads every method, inactive ones included. Double-clicking a row copies it into the editor
 * and stores its id in _selectedPaymentMethodId. Saving updates that record, or adds a new one
 * when the id is null. After a successful save or delete, ClearForm returns the editor to add mode
 * and the grid is reloaded from the service.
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
    public partial class PaymentMethodsForm : Form
    {
        private readonly PaymentMethodService _paymentMethodService = new();
        /// <summary>
        /// Null means the editor is in add mode. It holds the id of the row last double-clicked
        /// until ClearForm resets it.
        /// </summary>
        private int? _selectedPaymentMethodId;

        public PaymentMethodsForm()
        {
            InitializeComponent();
            // Columns must exist before LoadPaymentMethods sets DataSource, because
            // AutoGenerateColumns is off and bound data would otherwise have no columns to show
            // in.
            ConfigureGrid();
            BindEvents();
            LoadPaymentMethods();
        }

        private void ConfigureGrid()
        {
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;

            // ── خطوط أكبر للجدول ─────────────────────────────────────────────
            var rowFont = new Font("29LT Riwaya", 12f);
            var headerFont = new Font("29LT Riwaya", 14f);

            dataGridView1.DefaultCellStyle.Font = rowFont;
            dataGridView1.RowsDefaultCellStyle.Font = rowFont;
            // Setting the alternating style as well replaces the smaller font the designer gave
            // alternating rows, so every row uses the same size.
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = rowFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = rowFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "MethodName",
                HeaderText = "اسم طريقة الدفع",
                Width = 230
            });
            // Binds the integer IsActive flag, which the rest of the form treats as 1 for active
            // and 0 for inactive.
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn
            {
                DataPropertyName = "IsActive",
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

        private void LoadPaymentMethods()
        {
            var paymentMethods = _paymentMethodService.GetAll(includeInactive: true).ToList();
            dataGridView1.DataSource = new BindingList<PaymentMethod>(paymentMethods);
            dataGridView1.ClearSelection();
            // Clearing CurrentCell leaves CurrentRow null, so Delete asks for a selection until
            // the user picks a row again.
            dataGridView1.CurrentCell = null;
        }

        private void DataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means the column header was double-clicked, and it has no bound
            // item.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (dataGridView1.Rows[e.RowIndex].DataBoundItem is not PaymentMethod paymentMethod)
            {
                return;
            }

            _selectedPaymentMethodId = paymentMethod.PaymentMethodID;
            txtName.Text = paymentMethod.MethodName;
            chkIsActive.Checked = paymentMethod.IsActive == 1;
        }

        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            var methodName = txtName.Text.Trim();

            if (string.IsNullOrWhiteSpace(methodName))
            {
                MessageBox.Show("يرجى إدخال اسم طريقة الدفع.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return;
            }

            try
            {
                // New records are sent with id 0, since no id is selected in add mode.
                var paymentMethod = new PaymentMethod
                {
                    PaymentMethodID = _selectedPaymentMethodId ?? 0,
                    MethodName = methodName,
                    IsActive = chkIsActive.Checked ? 1 : 0
                };

                if (_selectedPaymentMethodId.HasValue)
                {
                    _paymentMethodService.Update(paymentMethod);
                }
                else
                {
                    _paymentMethodService.Add(paymentMethod);
                }
            }
            catch (Exception ex)
            {
                // On failure the return skips ClearForm, so the typed name and check state stay
                // for the user to correct and retry.
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ClearForm();
            LoadPaymentMethods();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // Deletion follows the grid's current row, not _selectedPaymentMethodId, so it can
            // target a different record than the one loaded in the editor.
            if (dataGridView1.CurrentRow?.DataBoundItem is not PaymentMethod selectedMethod)
            {
                MessageBox.Show("يرجى تحديد طريقة دفع للحذف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                _paymentMethodService.Delete(selectedMethod.PaymentMethodID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ClearForm();
            LoadPaymentMethods();
        }

        private void ClearForm()
        {
            _selectedPaymentMethodId = null;
            txtName.Clear();
            // New entries default to active, matching the check box's initial state from the
            // designer.
            chkIsActive.Checked = true;
            txtName.Focus();
        }
    }
}
