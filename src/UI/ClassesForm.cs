/*
 * A Windows Forms screen for maintaining school classes. The left panel collects a name, section,
 * level, fees and installment count, and the grid lists every class that ClassService returns.
 * Double-clicking a row copies it into the editors and holds its id, so the next Save updates that
 * class instead of adding a new one. Sections come from SectionService and can be added from the
 * form; each successful save or delete reloads the grid from the service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Tornevex;
using MBox = System.Windows.Forms.MessageBox;
using Tornevex.Models;
using Tornevex.Services;

namespace Tornevex.UI
{
    public class ClassesForm : Form
    {
        #region Fields
        /// <summary>
        /// Null means Save adds a new class; a value means Save updates the class with that id.
        /// Double-click sets it, and a successful save or the deletion of that same class clears
        /// it.
        /// </summary>
        private System.Nullable<int> _selectedClassId;
        private readonly ClassService _classService = new();
        private readonly SectionService _sectionService = new();

        private Panel panel1;
        private Label label1;
        private Panel panel2;
        private Panel panel3;
        private DataGridView dataGridView1;
        private Label label2;
        private TextBox txtName;
        private TextBox txtFees;
        private Label labelFees;
        private Button btnSubmit;
        private Label label3;
        private Button btnDelete;
        private TextBox txtNumberOfInstallments;
        private DateTimePicker dateTimePicker1;
        private Label label4;
        private ComboBox cbClass;
        private PictureBox pictureBox1;
        private ComboBox comboBox1;
        private Label label5;
        private Label label6;
        private Button btnAddSection;
        private NumericUpDown txtLevel;
        private System.ComponentModel.IContainer? components = null;
        #endregion

        public ClassesForm()
        {
            // InitializeComponent must run first because every later step touches the controls it
            // creates.
            InitializeComponent();
            ConfigureGrid();
            BindEvents();
            LoadSections();
            LoadClasses();
        }

        private void ConfigureGrid()
        {
            // Without this, the grid would add a column for every public property of Class, such
            // as ClassID and SectionID, beside the five columns defined below.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;

            // ConfigureGrid runs after InitializeComponent, so these fonts replace the designer's
            // 10.8pt alternating-row font and Segoe UI header font.
            var cellFont = new Font("29LT Riwaya", 12F, FontStyle.Regular);
            var headerFont = new Font("29LT Riwaya", 14F, FontStyle.Regular);
            dataGridView1.DefaultCellStyle.Font = cellFont;
            dataGridView1.RowsDefaultCellStyle.Font = cellFont;
            dataGridView1.AlternatingRowsDefaultCellStyle.Font = cellFont;
            dataGridView1.RowTemplate.DefaultCellStyle.Font = cellFont;
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = headerFont;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            // Clearing first means a repeated call rebuilds the same five columns instead of
            // adding duplicates.
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(Class.ClassName),
                HeaderText = "اسم الصف",
                Width = 150
            });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(Class.SectionName),
                HeaderText = "القسم",
                Width = 120
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(Class.Level),
                HeaderText = "المستوى",
                Width = 90
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(Class.Fees),
                HeaderText = "الرسوم",
                Width = 140
            });

            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(Class.NumberOfInstallments),
                HeaderText = "عدد الأقساط",
                Width = 160
            });
        }

        private void LoadClasses()
        {
            var classes = _classService.GetAll().ToList();
            // The grid binds to a new list each time, so a reload shows whatever the service
            // currently returns and drops any earlier rows.
            dataGridView1.DataSource = new BindingList<Class>(classes);
            dataGridView1.ClearSelection();
            // With no current cell, CurrentRow is null, so Delete asks the user to pick a row
            // instead of removing the first one.
            dataGridView1.CurrentCell = null;
        }

        private void BindEvents()
        {
            btnSubmit.Click += BtnSubmit_Click;
            btnDelete.Click += BtnDelete_Click;
            btnAddSection.Click += BtnAddSection_Click;
            dataGridView1.CellDoubleClick += DataGridView1_CellDoubleClick;
            // These filters only block typed keys, so BtnSubmit still parses and range-checks
            // every value.
            txtFees.KeyPress += NumericAndDotOnly_KeyPress;
            txtNumberOfInstallments.KeyPress += NumericOnly_KeyPress;
            txtLevel.KeyPress += NumericOnly_KeyPress;
        }

        /// <summary>
        /// Rebinds the section list, then selects selectedSectionId if it is in the list, otherwise
        /// the first section, or nothing when the list is empty.
        /// </summary>
        private void LoadSections(int? selectedSectionId = null)
        {
            var sections = _sectionService.GetAll().ToList();
            comboBox1.DisplayMember = nameof(Section.SectionName);
            comboBox1.ValueMember = nameof(Section.SectionID);
            // DisplayMember and ValueMember are set before DataSource so the new binding uses them
            // straight away.
            comboBox1.DataSource = sections;

            if (selectedSectionId.HasValue && sections.Any(x => x.SectionID == selectedSectionId.Value))
            {
                comboBox1.SelectedValue = selectedSectionId.Value;
            }
            else
            {
                comboBox1.SelectedIndex = sections.Count > 0 ? 0 : -1;
            }
        }

        private void DataGridView1_CellDoubleClick(object? sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (dataGridView1.Rows[e.RowIndex].DataBoundItem is not Class item)
            {
                return;
            }

            _selectedClassId = item.ClassID;
            txtName.Text = item.ClassName;
            comboBox1.SelectedValue = item.SectionID;
            txtLevel.Text = item.Level.ToString();
            txtFees.Text = item.Fees.ToString();
            txtNumberOfInstallments.Text = item.NumberOfInstallments.ToString();
        }

        private void BtnAddSection_Click(object? sender, EventArgs e)
        {
            // Interaction.InputBox returns an empty string on Cancel, which becomes empty after
            // Trim and ends the method here.
            var sectionName = Interaction.InputBox("أدخل اسم القسم الجديد", "إضافة قسم", string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(sectionName))
            {
                return;
            }

            try
            {
                var sectionId = _sectionService.Ensure(sectionName);
                // The section list is reloaded with the returned id so the section just entered
                // becomes the selected one. For example, a returned id of 7 selects section 7.
                LoadSections((int)sectionId);
            }
            catch (Exception ex)
            {
                // On failure the section list is left as it was.
                MBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Allows control keys such as Backspace, digits, and a dot only while the box has none.
        /// For example, typing '.' into "12" gives "12.", and a second '.' is rejected. A dot from
        /// a sender that is not a TextBox is rejected.
        /// </summary>
        private void NumericAndDotOnly_KeyPress(object? sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return;
            if (char.IsDigit(e.KeyChar)) return;

            if (e.KeyChar == '.')
            {
                var textBox = sender as TextBox;
                if (textBox != null && !textBox.Text.Contains('.')) return;
            }

            e.Handled = true;
        }

        private void NumericOnly_KeyPress(object? sender, KeyPressEventArgs e)
        {
            // Allows only digits and control keys such as Backspace.
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) return;
            e.Handled = true;
        }

        /// <summary>
        /// Checks the fields in order and stops at the first bad one, showing a warning and
        /// focusing that field. Nothing is saved until every check passes.
        /// </summary>
        private void BtnSubmit_Click(object? sender, EventArgs e)
        {
            var className = txtName.Text.Trim();
            if (string.IsNullOrWhiteSpace(className))
            {
                MBox.Show("يرجى إدخال اسم الصف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return;
            }

            // Fees must parse as a double above zero, so "0" or a lone "." fails here.
            if (!double.TryParse(txtFees.Text.Trim(), out var fees) || fees <= 0)
            {
                MBox.Show("يرجى إدخال قيمة رسوم صحيحة.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtFees.Focus();
                return;
            }

            if (!int.TryParse(txtNumberOfInstallments.Text.Trim(), out var installments) || installments <= 0)
            {
                MBox.Show("يرجى إدخال عدد أقساط صحيح.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNumberOfInstallments.Focus();
                return;
            }

            int sectionId;
            var rawSelectedValue = comboBox1.SelectedValue;
            // SelectedValue is an int only when a bound section is selected; with an empty list it
            // is not, and the user is asked to choose a section.
            if (rawSelectedValue is not int selectedSectionId || selectedSectionId <= 0)
            {
                MBox.Show("يرجى اختيار القسم.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                comboBox1.Focus();
                return;
            }
            sectionId = selectedSectionId;

            // Level must be above zero. Because a successful save resets the level to 0, the next
            // save is rejected until a level is chosen.
            if (!int.TryParse(txtLevel.Text.Trim(), out var level) || level <= 0)
            {
                MBox.Show("يرجى إدخال مستوى دراسي صحيح.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtLevel.Focus();
                return;
            }

            try
            {
                // ClassID is 0 for a new class; for an edit it is the id taken from the
                // double-clicked row.
                var item = new Class
                {
                    ClassID = _selectedClassId ?? 0,
                    ClassName = className,
                    SectionID = sectionId,
                    Level = level,
                    Fees = fees,
                    NumberOfInstallments = installments
                };

                if (_selectedClassId.HasValue)
                {
                    _classService.Update(item);
                }
                else
                {
                    _classService.AddClass(item);
                }
            }
            catch (Exception ex)
            {
                MBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here keeps the inputs and the held id, so the user can correct the
                // values and save again.
                return;
            }

            // The form is reset only after a successful save, and it goes back to add mode.
            _selectedClassId = null;
            txtName.Clear();
            comboBox1.SelectedIndex = comboBox1.Items.Count > 0 ? 0 : -1;
            txtLevel.Value = 0;
            txtFees.Clear();
            txtNumberOfInstallments.Clear();
            txtName.Focus();
            LoadClasses();
        }

        private void BtnDelete_Click(object? sender, EventArgs e)
        {
            // The target is the grid's current row, not the held id, so a class can be deleted
            // without loading it into the editors first.
            if (dataGridView1.CurrentRow?.DataBoundItem is not Class item)
            {
                MBox.Show("يرجى تحديد صف للحذف.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                _classService.Delete(item.ClassID);
                // A deleted class can no longer be updated, so its held id is let go.
                if (_selectedClassId == item.ClassID)
                {
                    _selectedClassId = null;
                }
                LoadClasses();
            }
            catch (Exception ex)
            {
                MBox.Show(ex.Message, "خطأ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the designer component container if one exists, then lets the base Form dispose
        /// its controls.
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
        /// Designer layout: it builds the panels, editors and grid and prefills level 3, fees "4"
        /// and installments "5". ConfigureGrid later replaces the grid's columns and fonts.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassesForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel2 = new Panel();
            txtLevel = new NumericUpDown();
            btnAddSection = new Button();
            comboBox1 = new ComboBox();
            label5 = new Label();
            btnDelete = new Button();
            btnSubmit = new Button();
            txtNumberOfInstallments = new TextBox();
            label3 = new Label();
            txtFees = new TextBox();
            labelFees = new Label();
            label6 = new Label();
            txtName = new TextBox();
            label2 = new Label();
            panel3 = new Panel();
            dataGridView1 = new DataGridView();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtLevel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.InactiveCaption;
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(998, 94);
            panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(3, 2);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(185, 91);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Adobe Naskh Medium", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(734, 3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(261, 55);
            label1.TabIndex = 0;
            label1.Text = "بيانات الصفوف الدراسية";
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.ControlLightLight;
            panel2.BackgroundImageLayout = ImageLayout.Zoom;
            panel2.Controls.Add(txtLevel);
            panel2.Controls.Add(btnAddSection);
            panel2.Controls.Add(comboBox1);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(btnDelete);
            panel2.Controls.Add(btnSubmit);
            panel2.Controls.Add(txtNumberOfInstallments);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(txtFees);
            panel2.Controls.Add(labelFees);
            panel2.Controls.Add(label6);
            panel2.Controls.Add(txtName);
            panel2.Controls.Add(label2);
            panel2.Font = new System.Drawing.Font("Amiri", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            panel2.Location = new System.Drawing.Point(2, 110);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(325, 588);
            panel2.TabIndex = 1;
            // 
            // txtLevel
            // 
            txtLevel.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtLevel.Location = new System.Drawing.Point(17, 251);
            txtLevel.Name = "txtLevel";
            txtLevel.Size = new System.Drawing.Size(296, 40);
            txtLevel.TabIndex = 11;
            txtLevel.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // btnAddSection
            // 
            btnAddSection.Cursor = Cursors.Hand;
            btnAddSection.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            btnAddSection.FlatStyle = FlatStyle.Flat;
            btnAddSection.Image = Properties.Resources.square_plus;
            btnAddSection.Location = new System.Drawing.Point(4, 144);
            btnAddSection.Name = "btnAddSection";
            btnAddSection.Size = new System.Drawing.Size(53, 48);
            btnAddSection.TabIndex = 10;
            btnAddSection.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            comboBox1.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(62, 148);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(251, 40);
            comboBox1.TabIndex = 2;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("29LT Riwaya", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label5.Location = new System.Drawing.Point(246, 109);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(72, 38);
            label5.TabIndex = 8;
            label5.Text = "القسم";
            // 
            // btnDelete
            // 
            btnDelete.BackColor = System.Drawing.Color.LavenderBlush;
            btnDelete.Cursor = Cursors.Hand;
            btnDelete.Font = new System.Drawing.Font("Adobe Naskh Medium", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnDelete.Image = Properties.Resources.trash;
            btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnDelete.Location = new System.Drawing.Point(17, 512);
            btnDelete.Name = "btnDelete";
            btnDelete.Padding = new Padding(0, 0, 5, 0);
            btnDelete.Size = new System.Drawing.Size(141, 66);
            btnDelete.TabIndex = 7;
            btnDelete.Text = "حــــذف";
            btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnDelete.UseVisualStyleBackColor = false;
            // 
            // btnSubmit
            // 
            btnSubmit.BackColor = System.Drawing.Color.MintCream;
            btnSubmit.Cursor = Cursors.Hand;
            btnSubmit.Font = new System.Drawing.Font("Adobe Naskh Medium", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSubmit.Image = Properties.Resources.save;
            btnSubmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSubmit.Location = new System.Drawing.Point(174, 512);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Padding = new Padding(0, 0, 5, 0);
            btnSubmit.Size = new System.Drawing.Size(141, 66);
            btnSubmit.TabIndex = 6;
            btnSubmit.Text = "حفـــظ";
            btnSubmit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSubmit.UseVisualStyleBackColor = false;
            // 
            // txtNumberOfInstallments
            // 
            txtNumberOfInstallments.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtNumberOfInstallments.Location = new System.Drawing.Point(17, 457);
            txtNumberOfInstallments.Name = "txtNumberOfInstallments";
            txtNumberOfInstallments.Size = new System.Drawing.Size(298, 40);
            txtNumberOfInstallments.TabIndex = 5;
            txtNumberOfInstallments.Text = "5";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("29LT Riwaya", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(187, 416);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(133, 38);
            label3.TabIndex = 4;
            label3.Text = "عدد الأقساط";
            // 
            // txtFees
            // 
            txtFees.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtFees.Location = new System.Drawing.Point(15, 356);
            txtFees.Name = "txtFees";
            txtFees.Size = new System.Drawing.Size(298, 40);
            txtFees.TabIndex = 3;
            txtFees.Text = "4";
            // 
            // labelFees
            // 
            labelFees.AutoSize = true;
            labelFees.Font = new System.Drawing.Font("29LT Riwaya", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelFees.Location = new System.Drawing.Point(239, 315);
            labelFees.Name = "labelFees";
            labelFees.Size = new System.Drawing.Size(79, 38);
            labelFees.TabIndex = 2;
            labelFees.Text = "الرسوم";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("29LT Riwaya", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.Location = new System.Drawing.Point(222, 202);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(96, 38);
            label6.TabIndex = 2;
            label6.Text = "المستوى";
            // 
            // txtName
            // 
            txtName.Font = new System.Drawing.Font("29LT Riwaya", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtName.Location = new System.Drawing.Point(17, 49);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(298, 40);
            txtName.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("29LT Riwaya", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(201, 8);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(119, 38);
            label2.TabIndex = 0;
            label2.Text = "اسم الصف";
            // 
            // panel3
            // 
            panel3.BackColor = SystemColors.HotTrack;
            panel3.Location = new System.Drawing.Point(2, 101);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(325, 10);
            panel3.TabIndex = 0;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("29LT Riwaya", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.GridColor = SystemColors.InactiveBorder;
            dataGridView1.Location = new System.Drawing.Point(333, 101);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersWidth = 51;
            dataGridView1.Size = new System.Drawing.Size(653, 597);
            dataGridView1.TabIndex = 2;
            // 
            // ClassesForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(11F, 28F);
            AutoScaleMode = AutoScaleMode.Font;
            CausesValidation = false;
            ClientSize = new System.Drawing.Size(998, 710);
            Controls.Add(dataGridView1);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Margin = new Padding(4);
            Name = "ClassesForm";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "الصفوف الدراسية";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtLevel).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
