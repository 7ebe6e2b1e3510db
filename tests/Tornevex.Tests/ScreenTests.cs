/*
 * Drives the WinForms screens the way a user would. Each test opens a form, sets controls looked
 * up by name and presses buttons, then checks ui.Messages, the grids and the database through the
 * services. Forms are opened through Open so their load handling has filled the controls before
 * the test touches them, and the using declarations dispose each ui and form when the test ends.
 * Most tests first make a refused input show a message and write nothing, then check that a valid
 * input is stored.
 */
using Tornevex.Helpers;
using Tornevex.Services;
using Tornevex.Services.InitializationImport;
using Tornevex.UI;
using Xunit;

namespace Tornevex.Tests
{
    /// <summary>
    /// Each screen is opened, filled and its main button pressed as a user would, under Xvfb.
    /// </summary>
    public class ScreenTests : TestDatabase
    {
        /// <summary>
        /// Showing the form and then running DoEvents handles the window messages that showing
        /// queued, so grids and combo boxes are filled before the test reads or sets them. The same
        /// form is returned so it can sit in a using statement.
        /// </summary>
        private static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void LoginOpensTheMainWindowAndAWrongPasswordIsShown()
        {
            using var ui = new Ui();
            using var login = Open(new LoginForm());

            Ui.Find<TextBox>(login, "txtUsername").Text = "admin";
            Ui.Find<TextBox>(login, "txtPassword").Text = "wrong";
            // A wrong password shows the wrong-password message and keeps the login form visible.
            Ui.Click(login, "btnLogin");
            Assert.Contains("كلمة المرور غير صحيحة", ui.Messages);
            Assert.True(login.Visible);

            Ui.Find<TextBox>(login, "txtPassword").Text = "admin123";
            Ui.Click(login, "btnLogin");

            // The right password opens exactly one MainForm, hides the login form and fills
            // Session.CurrentUser, with a trial-version caption among ui.Closed.
            var main = Application.OpenForms.OfType<MainForm>().Single();
            Assert.False(login.Visible);
            Assert.Equal("admin", Session.CurrentUser!.Username);
            Assert.Contains(ui.Closed, x => x.Caption == "نسخة تجريبية");

            // Closing the main window must also dispose the hidden login form.
            main.Close();
            Assert.True(login.IsDisposed);
        }

        [Fact]
        public void AcademicYearIsAddedAndAnEmptyNameIsRefused()
        {
            using var ui = new Ui();
            using var form = Open(new AcademicYearsForm());

            // Submitting with an empty name is refused before anything is saved.
            Ui.Click(form, "btnSubmit");
            Assert.Contains("يرجى إدخال اسم السنة الدراسية.", ui.Messages);

            Ui.Find<TextBox>(form, "txtName").Text = "2025/2026";
            Ui.Click(form, "btnSubmit");

            Assert.Equal("2025/2026", new AcademicYearService().GetAll().Single().YearName);
            Assert.Equal(1, Ui.Find<DataGridView>(form, "dataGridView1").Rows.Count);
        }

        [Fact]
        public void ExpenseIsAddedAndAMissingAmountIsRefused()
        {
            NewPaymentMethod("نقداً");
            using var ui = new Ui();
            using var form = Open(new ExpensesForm());

            Ui.Find<TextBox>(form, "txtDescription").Text = "قرطاسية";
            Ui.Click(form, "btnSubmit");
            Assert.Contains("يرجى إدخال مبلغ صحيح.", ui.Messages);

            // The comma is read as the decimal point, giving 75.5. Index 0 picks the only payment
            // method and the first expense item.
            Ui.Find<TextBox>(form, "txtAmount").Text = "75,5";
            Ui.Find<ComboBox>(form, "cbPaymentMethod").SelectedIndex = 0;
            Ui.Find<ComboBox>(form, "cbExpenseItem").SelectedIndex = 0;
            Ui.Click(form, "btnSubmit");

            var expense = new ExpenseService().GetAll().Single();
            Assert.Equal(("قرطاسية", 75.5, "نقداً", "عام"), (expense.Description, expense.Amount, expense.PaymentMethodName, expense.ExpenseItemName));
        }

        [Fact]
        public void PaymentTakesACommaAsTheDecimalPoint()
        {
            int student = NewStudent("أحمد", NewClass("الأول", 1), NewYear("2025/2026"));
            NewPaymentMethod("نقداً");
            var culture = Thread.CurrentThread.CurrentCulture;
            // Under en-US a comma is a group separator, so an ordinary parse of 12,5 would give
            // 125. The form must still store 12.5.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                using var ui = new Ui { AnswerYes = false };
                using var form = Open(new PaymentForm());
                Ui.Find<ComboBox>(form, "cbStudent").SelectedValue = student;
                Ui.Find<TextBox>(form, "txtAmount").Text = "12,5";
                Ui.Click(form, "btnPay");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal(12.5, new PaymentService().SearchPayments(null, null, null).Single().TotalAmount);
        }

        [Fact]
        public void AfterAReloadNoRowIsChosenAndNothingIsDeletedUnasked()
        {
            Session.CurrentUser = new AuthService().Login("admin", "admin123");
            // Every list below holds at least two rows, so rows remain after the first press but
            // none of them is chosen.
            int year = NewYear("2025/2026");
            NewYear("2026/2027");
            NewClass("التمهيدي", 1);
            int ahmed = NewStudent("أحمد", NewClass("الأول", 2), year);
            int salem = NewStudent("سالم", NewClass("الثاني", 3), year);
            NewPaymentMethod("صك");
            int cash = NewPaymentMethod("نقداً");
            new ExpenseService().Add(DateTime.Today, "قرطاسية", 30, null, cash, 1);
            new ExpenseService().Add(DateTime.Today, "كهرباء", 40, null, cash, 1);
            new PaymentService().Pay(ahmed, 100, cash);
            new PaymentService().Pay(ahmed, 50, cash);
            using var ui = new Ui();

            using (var dashboard = Open(new DashboardForm(salem)))
            {
                // Once the due date is updated, its button is disabled.
                Ui.Click(dashboard, "btnUpdateDueDate");
                Assert.Contains("تم تحديث تاريخ الاستحقاق", ui.Messages);
                Assert.False(Ui.Find<Button>(dashboard, "btnUpdateDueDate").Enabled);
            }

            // The first press acts on the row that the grid shows chosen when it opens; the
            // second comes after the reload, with no row chosen.
            void PressTwice(Form form, string button, string message, Func<int> count)
            {
                using (Open(form))
                {
                    Ui.Click(form, button);
                    // The count is taken after the first press, so only the second press has to
                    // leave it unchanged.
                    int before = count();
                    Ui.Click(form, button);
                    Assert.EndsWith(message, ui.Messages);
                    Assert.Equal(before, count());
                }
            }

            PressTwice(new StudentsForm(), "btnDelete", "يرجى تحديد طالب للحذف.", () => new StudentService().GetAll().Count());
            PressTwice(new ClassesForm(), "btnDelete", "يرجى تحديد صف للحذف.", () => new ClassService().GetAll().Count());
            PressTwice(new PaymentMethodsForm(), "btnDelete", "يرجى تحديد طريقة دفع للحذف.", () => new PaymentMethodService().GetAll(includeInactive: true).Count());
            PressTwice(new AcademicYearsForm(), "btnDelete", "يرجى تحديد سنة دراسية للحذف.", () => new AcademicYearService().GetAll().Count());
            PressTwice(new ExpensesForm(), "btnDelete", "يرجى تحديد مصروف للحذف.", () => new ExpenseService().GetAll().Count());
            PressTwice(new PaymentsManagementForm(), "btnReverse", "يرجى تحديد دفعة.", () => new PaymentService().SearchPayments(null, null, null).Count());
        }

        [Fact]
        public void UserIsAddedWithRoleAndPermissionsAndAnEmptyNameIsRefused()
        {
            using var ui = new Ui();
            using var form = Open(new UsersManagementForm());

            // An empty username is refused before a user is created.
            Ui.Click(form, "btnSubmit");
            Assert.Contains("يرجى إدخال اسم المستخدم.", ui.Messages);

            Ui.Find<TextBox>(form, "txtUsername").Text = "clerk";
            Ui.Find<TextBox>(form, "txtPassword").Text = "pass1";
            Ui.Find<CheckBox>(form, "chkCanAccessPayments").Checked = true;
            Ui.Click(form, "btnSubmit");

            var clerk = new UserService().GetAll().Single(x => x.Username == "clerk");
            // Without a role choice the new user gets the User role, and only the ticked payments
            // permission is 1.
            Assert.Equal(("User", 1, 0), (clerk.Role, clerk.CanAccessPayments, clerk.CanAccessReports));
            // The grid lists the existing admin and the new clerk.
            Assert.Equal(2, Ui.Find<DataGridView>(form, "dataGridView1").Rows.Count);
        }

        [Fact]
        public void PaymentIsFoundAndReversedAfterConfirmation()
        {
            int student = NewStudent("أحمد علي", NewClass("الأول", 1), NewYear("2025/2026"));
            new PaymentService().Pay(student, 300, NewPaymentMethod("نقداً"));
            using var ui = new Ui();
            using var form = Open(new PaymentsManagementForm());
            var grid = Ui.Find<DataGridView>(form, "dataGridView1");

            Ui.Find<TextBox>(form, "txtSearch").Text = "سالم";
            Ui.Click(form, "btnSearch");
            // A name that matches no payment empties the grid.
            Assert.Equal(0, grid.Rows.Count);

            Ui.Find<TextBox>(form, "txtSearch").Text = "أحمد";
            Ui.Click(form, "btnSearch");
            // Setting CurrentCell chooses the single matching row for btnReverse.
            grid.CurrentCell = grid.Rows[0].Cells[0];

            // Declining the confirmation keeps the payment. Accepting reverses it, shows the
            // success message and reloads the grid empty.
            ui.AnswerYes = false;
            Ui.Click(form, "btnReverse");
            Assert.Single(new PaymentService().SearchPayments(null, null, null));

            ui.AnswerYes = true;
            Ui.Click(form, "btnReverse");
            Assert.Empty(new PaymentService().SearchPayments(null, null, null));
            Assert.Contains("تم التراجع عن الدفعة بنجاح.", ui.Messages);
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void WorkbookIsPreviewedAndImportedAndNoFileIsRefused()
        {
            // The workbook has one sheet per table, each with a header row of column names and one
            // data row: a year, a class charging 900 in three instalments, and a student with a
            // previous balance of 40.
            string path = Path.Combine(TempRoot, "first-run.xlsx");
            using (var wb = new ClosedXML.Excel.XLWorkbook())
            {
                wb.AddWorksheet("AcademicYear").Cell(1, 1).InsertData(new[] { new object[] { "YearName" }, new object[] { "2025/2026" } });
                wb.AddWorksheet("Classes").Cell(1, 1).InsertData(new[] { new object[] { "ClassName", "Level", "Fees", "NumberOfInstallments" }, new object[] { "الأول", 1, 900, 3 } });
                wb.AddWorksheet("Students").Cell(1, 1).InsertData(new[] { new object[] { "StudentCode", "FullName", "ClassName", "PreviousBalance" }, new object[] { "S1", "أحمد", "الأول", 40 } });
                wb.SaveAs(path);
            }

            using var ui = new Ui();
            using var form = Open(new InitializationImportForm());

            // Importing before a file path is given is refused.
            Ui.Click(form, "btnImport");
            Assert.Contains("يرجى اختيار ملف Excel أولاً.", ui.Messages);

            Ui.Find<TextBox>(form, "txtFilePath").Text = path;
            Ui.Click(form, "btnPreview");
            // The preview counts the students and totals their previous balances to two decimals.
            Assert.Contains("عدد الطلاب: 1", Ui.Find<Label>(form, "lblPreview").Text);
            Assert.Contains("إجمالي الأرصدة السابقة: 40.00", Ui.Find<Label>(form, "lblPreview").Text);
            Ui.Click(form, "btnImport");

            Assert.Equal("أحمد", new StudentService().GetAll().Single().FullName);
            // After one import the initialization import can no longer run, and the form closes
            // with DialogResult.OK.
            Assert.False(new InitializationImportService().CanRunInitializationImport());
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
    }
}
