using System;
using System.Windows.Forms;
using Tornevex.Models;
using Tornevex.Services;

namespace Tornevex.UI
{
    /// <summary>
    /// The first window of the program. On a successful login it hides and opens the main window;
    /// the program ends when the main window closes.
    /// </summary>
    public partial class LoginForm : Form
    {
        private readonly AuthService _authService = new();

        public LoginForm()
        {
            InitializeComponent();
            BindEvents();
        }

        private void BindEvents()
        {
            // AcceptButton is btnLogin, so Enter in either field signs in.
            btnLogin.Click += BtnLogin_Click;
            btnExit.Click += (_, _) => Close();
        }

        private void BtnLogin_Click(object? sender, EventArgs e)
        {
            var username = txtUsername.Text.Trim();

            if (string.IsNullOrWhiteSpace(username) || string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show("يرجى إدخال اسم المستخدم وكلمة المرور.", "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUsername.Focus();
                return;
            }

            User? user;
            try
            {
                user = _authService.Login(username, txtPassword.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "تنبيه", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Clear();
                txtPassword.Focus();
                return;
            }

            Hide();
            var mainForm = new MainForm(user);
            mainForm.FormClosed += (_, _) => Close();
            mainForm.Show();
        }
    }
}
