/*
 * A right-to-left WinForms window that lists audit log entries in a read-only grid and filters
 * them by action type, keyword and date range. The constructor builds the controls, defines the
 * grid columns and sets filter defaults before wiring events, so those defaults cause no reloads.
 * It then loads the grid once explicitly. After that, each filter change or click on the refresh
 * button re-queries AuditLogService and replaces the grid's data source. A CellFormatting handler
 * colours each action-type cell by its text.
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
    public class ActivityLogForm : Form
    {
        /// <summary>
        /// Created with the form. Every reload uses this instance.
        /// </summary>
        private readonly AuditLogService _auditLogService = new AuditLogService();
        private IContainer components = null;

        public ActivityLogForm()
        {
            InitializeComponent();
            // The call order matters: LoadFilters sets SelectedIndex and the picker values before
            // BindEvents attaches handlers, so only the final LoadAuditLogs call queries on open.
            ConfigureGrid();
            LoadFilters();
            BindEvents();
            LoadAuditLogs();
        }

        private void ConfigureGrid()
        {
            // With auto-generation off, only the five columns added below are shown. Each column
            // binds to an AuditLog property through its DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;

            var contentFont = new Font("29LT Riwaya", 12F, FontStyle.Regular);
            var headerFont = new Font("29LT Riwaya", 14F, FontStyle.Regular);

            // The font is set on every cell style layer because InitializeComponent gives
            // AlternatingRowsDefaultCellStyle a 10.8pt font. Without these lines, alternate rows
            // would keep that smaller size.
            dataGridView1.DefaultCellStyle.Font = contentFont;
            dataGridView1.RowsDefaultCellStyle.Font = contentFont;
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = contentFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = contentFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            // Removes any existing columns so the grid holds only these five.
            dataGridView1.Columns.Clear();

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "CreatedAt",
                HeaderText = "التاريخ",
                Width = 170,
                ReadOnly = true
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Username",
                HeaderText = "المستخدم",
                Width = 140,
                ReadOnly = true
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "ActionType",
                HeaderText = "العملية",
                Width = 120,
                ReadOnly = true
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "EntityName",
                HeaderText = "الكيان",
                Width = 140,
                ReadOnly = true
            });

            // Details takes whatever width the four fixed columns leave.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Details",
                HeaderText = "التفاصيل",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true
            });
        }

        private void LoadFilters()
        {
            cbActionType.Items.Clear();
            // Index 0 is the all-actions entry. The other texts are the same as the cases in
            // DataGridView1_CellFormatting.
            cbActionType.Items.AddRange(new object[]
            {
                "كل العمليات",
                "دخول",
                "فشل دخول",
                "إضافة",
                "تعديل",
                "حذف",
                "دفع"
            });
            cbActionType.SelectedIndex = 0;
            // The default range is the last 30 days up to today, with both ends at midnight.
            dateFrom.Value = DateTime.Today.AddDays(-30);
            dateTo.Value = DateTime.Today;
        }

        private void LoadAuditLogs()
        {
            // This is null if nothing is selected, and it is passed on as is.
            var actionType = cbActionType.SelectedItem?.ToString();
            var keyword = txtSearch.Text.Trim();
            // Only the date part is kept, sent as a yyyy-MM-dd string, so the time of day picked
            // is ignored.
            var from = dateFrom.Value.Date.ToString("yyyy-MM-dd");
            var to = dateTo.Value.Date.ToString("yyyy-MM-dd");
            // A reversed range is swapped rather than rejected. For example, from the 10th to the
            // 3rd is queried as the 3rd to the 10th.
            if (dateFrom.Value.Date > dateTo.Value.Date)
            {
                (from, to) = (to, from);
            }

            // Each reload builds a new BindingList, which replaces the previous rows entirely.
            // ClearSelection then leaves no row highlighted.
            var data = _auditLogService.GetAll(actionType, keyword, from, to).ToList();
            dataGridView1.DataSource = new BindingList<AuditLog>(data);
            dataGridView1.ClearSelection();
        }

        private void BindEvents()
        {
            btnRefresh.Click += (_, _) => LoadAuditLogs();
            // This reloads on every keystroke, not only on Enter or the button.
            txtSearch.TextChanged += (_, _) => LoadAuditLogs();
            cbActionType.SelectedIndexChanged += (_, _) => LoadAuditLogs();
            dateFrom.ValueChanged += (_, _) => LoadAuditLogs();
            dateTo.ValueChanged += (_, _) => LoadAuditLogs();

            dataGridView1.CellFormatting += DataGridView1_CellFormatting;
        }

        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Negative indices belong to header cells, which keep their header style.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Only the ActionType column is coloured, found by its bound property rather than its
            // position.
            if (dataGridView1.Columns[e.ColumnIndex].DataPropertyName != "ActionType")
            {
                return;
            }

            var value = e.Value?.ToString();
            // The colours are written to the cell's own Style, which persists on that cell. For
            // this reason the default branch resets them explicitly for any unmatched or null
            // value.
            var style = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style;
            // Selected text is white for every action type. Each case sets only a darker selection
            // background to match.
            style.SelectionForeColor = Color.White;

            switch (value)
            {
                case "إضافة":
                    style.BackColor = Color.FromArgb(220, 252, 231);
                    style.ForeColor = Color.FromArgb(22, 101, 52);
                    style.SelectionBackColor = Color.FromArgb(22, 163, 74);
                    break;
                case "تعديل":
                    style.BackColor = Color.FromArgb(219, 234, 254);
                    style.ForeColor = Color.FromArgb(30, 64, 175);
                    style.SelectionBackColor = Color.FromArgb(37, 99, 235);
                    break;
                case "حذف":
                    style.BackColor = Color.FromArgb(254, 226, 226);
                    style.ForeColor = Color.FromArgb(153, 27, 27);
                    style.SelectionBackColor = Color.FromArgb(220, 38, 38);
                    break;
                case "دخول":
                    style.BackColor = Color.FromArgb(254, 249, 195);
                    style.ForeColor = Color.FromArgb(133, 77, 14);
                    style.SelectionBackColor = Color.FromArgb(202, 138, 4);
                    break;
                case "فشل دخول":
                    style.BackColor = Color.FromArgb(243, 232, 255);
                    style.ForeColor = Color.FromArgb(107, 33, 168);
                    style.SelectionBackColor = Color.FromArgb(147, 51, 234);
                    break;
                case "دفع":
                    style.BackColor = Color.FromArgb(204, 251, 241);
                    style.ForeColor = Color.FromArgb(17, 94, 89);
                    style.SelectionBackColor = Color.FromArgb(13, 148, 136);
                    break;
                default:
                    style.BackColor = Color.White;
                    style.ForeColor = Color.Black;
                    style.SelectionBackColor = SystemColors.Highlight;
                    break;
            }
        }
        private void panelBody_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer components container, if one was created, before the base Form
        /// disposes its controls.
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
        /// Builds the layout. The TableLayoutPanel's first column, about 27%, holds the filter
        /// panel, and the second holds the grid. Because the form is right-to-left, the first
        /// column appears on the right.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivityLogForm));
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            panelHeader = new Panel();
            pictureBox1 = new PictureBox();
            lblTitle = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            panel1 = new Panel();
            label2 = new Label();
            btnRefresh = new Button();
            lblDateTo = new Label();
            dateTo = new DateTimePicker();
            lblDateFrom = new Label();
            dateFrom = new DateTimePicker();
            cbActionType = new ComboBox();
            txtSearch = new TextBox();
            dataGridView1 = new DataGridView();
            panelHeader.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // panelHeader
            // 
            panelHeader.BackColor = Color.FromArgb(214, 229, 250);
            panelHeader.Controls.Add(pictureBox1);
            panelHeader.Controls.Add(lblTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(1067, 94);
            panelHeader.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(185, 91);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font("Adobe Naskh Medium", 20F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.FromArgb(146, 64, 14);
            lblTitle.Location = new Point(892, 2);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(172, 55);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "سجل العمليات";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26.8797F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 73.1203F));
            tableLayoutPanel1.Controls.Add(panel1, 0, 0);
            tableLayoutPanel1.Controls.Add(dataGridView1, 1, 0);
            tableLayoutPanel1.Location = new Point(0, 100);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new Size(1064, 558);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(label2);
            panel1.Controls.Add(btnRefresh);
            panel1.Controls.Add(lblDateTo);
            panel1.Controls.Add(dateTo);
            panel1.Controls.Add(lblDateFrom);
            panel1.Controls.Add(dateFrom);
            panel1.Controls.Add(cbActionType);
            panel1.Controls.Add(txtSearch);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(781, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(280, 552);
            panel1.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("29LT Riwaya", 16.199999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(148, 109);
            label2.Name = "label2";
            label2.Size = new Size(124, 38);
            label2.TabIndex = 14;
            label2.Text = "نوع العملية";
            // 
            // btnRefresh
            // 
            btnRefresh.BackColor = Color.FromArgb(255, 224, 192);
            btnRefresh.Cursor = Cursors.Hand;
            btnRefresh.FlatAppearance.BorderSize = 0;
            btnRefresh.Font = new Font("Adobe Naskh Medium", 19.800001F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnRefresh.ForeColor = Color.Black;
            btnRefresh.Image = Tornevex.Properties.Resources.search;
            btnRefresh.ImageAlign = ContentAlignment.MiddleRight;
            btnRefresh.Location = new Point(30, 308);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(228, 61);
            btnRefresh.TabIndex = 9;
            btnRefresh.Text = "عـــــرض";
            btnRefresh.TextAlign = ContentAlignment.MiddleLeft;
            btnRefresh.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnRefresh.UseVisualStyleBackColor = false;
            // 
            // lblDateTo
            // 
            lblDateTo.AutoSize = true;
            lblDateTo.Font = new Font("29LT Riwaya", 16.199999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDateTo.Location = new Point(91, 205);
            lblDateTo.Name = "lblDateTo";
            lblDateTo.Size = new Size(47, 38);
            lblDateTo.TabIndex = 13;
            lblDateTo.Text = "إلى";
            // 
            // dateTo
            // 
            dateTo.Font = new Font("29LT Riwaya", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dateTo.Format = DateTimePickerFormat.Short;
            dateTo.Location = new Point(14, 246);
            dateTo.Name = "dateTo";
            dateTo.RightToLeftLayout = true;
            dateTo.Size = new Size(124, 33);
            dateTo.TabIndex = 12;
            // 
            // lblDateFrom
            // 
            lblDateFrom.AutoSize = true;
            lblDateFrom.Font = new Font("29LT Riwaya", 16.199999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDateFrom.Location = new Point(225, 205);
            lblDateFrom.Name = "lblDateFrom";
            lblDateFrom.Size = new Size(46, 38);
            lblDateFrom.TabIndex = 11;
            lblDateFrom.Text = "من";
            // 
            // dateFrom
            // 
            dateFrom.Font = new Font("29LT Riwaya", 10.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dateFrom.Format = DateTimePickerFormat.Short;
            dateFrom.Location = new Point(144, 246);
            dateFrom.Name = "dateFrom";
            dateFrom.RightToLeftLayout = true;
            dateFrom.Size = new Size(124, 33);
            dateFrom.TabIndex = 10;
            // 
            // cbActionType
            // 
            cbActionType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbActionType.Font = new Font("29LT Riwaya", 13.799999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbActionType.FormattingEnabled = true;
            cbActionType.Location = new Point(14, 150);
            cbActionType.Name = "cbActionType";
            cbActionType.Size = new Size(254, 40);
            cbActionType.TabIndex = 8;
            // 
            // txtSearch
            // 
            txtSearch.Font = new Font("29LT Riwaya", 13.799999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtSearch.Location = new Point(14, 38);
            txtSearch.Name = "txtSearch";
            txtSearch.AccessibleDescription = "بحث في السجل";
            txtSearch.Size = new Size(254, 40);
            txtSearch.TabIndex = 7;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToOrderColumns = true;
            alternatingCellStyle.Font = new Font("29LT Riwaya", 10.799999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridView1.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            dataGridView1.BackgroundColor = SystemColors.Control;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.ControlLightLight;
            headerCellStyle.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Info;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = headerCellStyle;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.GridColor = SystemColors.InactiveBorder;
            dataGridView1.Location = new Point(3, 3);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.RowTemplate.Height = 33;
            dataGridView1.Size = new Size(772, 552);
            dataGridView1.TabIndex = 7;
            // 
            // ActivityLogForm
            // 
            AutoScaleDimensions = new SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 245, 252);
            ClientSize = new Size(1067, 657);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(panelHeader);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActivityLogForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "سجل العمليات";
            panelHeader.ResumeLayout(false);
            ((ISupportInitialize)pictureBox1).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// These designer-created controls are read and configured by the methods above.
        /// </summary>
        private Panel panelHeader;
        private Label lblTitle;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Button btnRefresh;
        private Label lblDateTo;
        private DateTimePicker dateTo;
        private Label lblDateFrom;
        private DateTimePicker dateFrom;
        private ComboBox cbActionType;
        private TextBox txtSearch;
        private DataGridView dataGridView1;
        private Label label2;
        private PictureBox pictureBox1;
    }
}
