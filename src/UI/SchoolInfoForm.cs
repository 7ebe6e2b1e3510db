/*
 * Fills five text boxes from the stored school record when the form is built, and on Save builds a
 * new record from their current text and passes it to the service. Save failures show as a warning
 * box with the exception message instead of propagating.
 */
using Tornevex.Services;
using Tornevex.Models;

namespace Tornevex.UI
{
    public partial class SchoolInfoForm : Form
    {
        private readonly SchoolInfoService _schoolInfoService = new();

        public SchoolInfoForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the controls stay null until it creates them.
            BindEvents();
            LoadSchoolInfo();
        }

        private void BindEvents()
        {
            btnSave.Click += BtnSave_Click;
            btnClose.Click += (_, _) => Close();
        }

        private void LoadSchoolInfo()
        {
            SchoolInfo info = _schoolInfoService.Get();
            txtSchoolName.Text = info.SchoolName;
            txtPhoneNumber.Text = info.PhoneNumber;
            txtMobileNumber.Text = info.MobileNumber;
            txtEmail.Text = info.Email;
            txtAddress.Text = info.Address;
        }

        private void BtnSave_Click(object? sender, EventArgs e)
        {
            // Text goes to Save untrimmed and unvalidated; if Save throws, the form stays open
            // with the edits intact.
            SchoolInfo info = new()
            {
                SchoolName = txtSchoolName.Text,
                PhoneNumber = txtPhoneNumber.Text,
                MobileNumber = txtMobileNumber.Text,
                Email = txtEmail.Text,
                Address = txtAddress.Text
            };

            try
            {
                _schoolInfoService.Save(info);
                MessageBox.Show(this, "تم حفظ بيانات المدرسة بنجاح.", "نجاح", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
