/*
 * Opens the main window and the students screen as an admin and as a restricted user. It checks
 * the trial caption and banner, the count labels, the form each button opens, and which buttons
 * are enabled for each user's rights.
 */
using System.Reflection;
using Tornevex.Helpers;
using Tornevex.Services;
using Tornevex.UI;
using Xunit;

namespace Tornevex.Tests
{
    public class MainWindowTests : TestDatabase
    {
        [Fact]
        public void MainWindowShowsTheTrialAndCountsAndEveryButtonOpensItsScreen()
        {
            // One student, one class and one payment method make each count label read "1".
            int student = NewStudent("أحمد", NewClass("الأول", 1), NewYear("2025/2026"));
            NewPaymentMethod("نقداً");
            var admin = new AuthService().Login("admin", "admin123");

            using var ui = new Ui();
            using var main = new MainForm(admin);
            main.Show();
            // DoEvents runs queued window messages before the labels are read.
            Application.DoEvents();

            // The trial banner, the header and the content stack without overlapping.
            Assert.True(Ui.Find<Panel>(main, "panelContent").Top >= Ui.Find<Panel>(main, "panelHeader").Bottom);

            Assert.Equal("نسخة تجريبية", ui.Closed.Single().Caption);
            Assert.Contains(main.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Label>()), l => l.Text.Contains("متبقي 7 يوم"));
            Assert.Equal(("1", "1", "1"), (Ui.Find<Label>(main, "lblStudentsCount").Text, Ui.Find<Label>(main, "lblClassesCount").Text, Ui.Find<Label>(main, "lblPaymentMethodsCount").Text));
            Assert.StartsWith("عدد الأقساط المتأخرة: 3 |", Ui.Find<Label>(main, "lblFooterHint").Text);

            var screens = new[]
            {
                ("btnOpenStudents", nameof(StudentsForm)), ("btnOpenClasses", nameof(ClassesForm)),
                ("btnOpenAcademicYears", nameof(AcademicYearsForm)), ("btnOpenPromotions", nameof(PromotionForm)),
                ("btnOpenPayments", nameof(PaymentForm)), ("btnOpenPaymentsManagement", nameof(PaymentsManagementForm)),
                ("btnOpenPaymentMethods", nameof(PaymentMethodsForm)), ("btnOpenExpenses", nameof(ExpensesForm)),
                ("btnOpenReports", nameof(ReportsForm)), ("btnOpenActivityLog", nameof(ActivityLogForm)),
                ("btnOpenSchoolInfo", nameof(SchoolInfoForm)), ("btnAbout", nameof(AboutForm)),
                ("btnSupport", nameof(SupportForm)), ("btnOpenUsers", nameof(UsersManagementForm))
            };

            // Clearing before each click means Assert.Single sees only what that one button
            // opened.
            foreach (var (button, screen) in screens)
            {
                ui.Closed.Clear();
                Ui.Click(main, button);
                Assert.Equal(screen, Assert.Single(ui.Closed).Type);
            }

            ui.Closed.Clear();
            // The activation button is found by its text among the buttons inside the main
            // window's panels.
            main.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "تفعيل البرنامج").PerformClick();
            Assert.Equal(nameof(ActivationForm), Assert.Single(ui.Closed).Type);

            // The students screen's own buttons: a new academic year, offered there at once, and a student's dashboard.
            using var students = new StudentsForm();
            students.Show();
            ui.Closed.Clear();
            // The dialog handler fills in the year name and submits. It is set back to null
            // afterwards so later dialogs are left alone.
            ui.InDialog = dialog =>
            {
                Ui.Find<TextBox>(dialog, "txtName").Text = "2026/2027";
                Ui.Click(dialog, "btnSubmit");
            };
            Ui.Click(students, "btnAddAcademicYear");
            ui.InDialog = null;
            Assert.Equal(nameof(AcademicYearsForm), Assert.Single(ui.Closed).Type);
            // The new year shows in the year list of the already open students screen.
            Assert.Contains(Ui.Find<ComboBox>(students, "cbAcademicYear").Items.Cast<Models.AcademicYear>(), y => y.YearName == "2026/2027");

            ui.Closed.Clear();
            var grid = Ui.Find<DataGridView>(students, "dataGridView1");
            var dashboardColumn = grid.Columns["colDashboard"].Index;
            // OnCellContentClick is protected, so it is called through reflection to raise the
            // dashboard cell click on row 0.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)!
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(dashboardColumn, 0) });
            Assert.Equal(nameof(DashboardForm), Assert.Single(ui.Closed).Type);
            // Row 0 is bound to the only student, so the dashboard opened for that student.
            Assert.Equal(student, ((Models.StudentListItem)grid.Rows[0].DataBoundItem).StudentID);
        }

        [Fact]
        public void UserWithoutAdminRoleCannotRestoreManageUsersOrDeleteWithoutTheEditRight()
        {
            // From the mapping shown in AuthTests, only the last flag is set, which gives the
            // right to add student data and nothing else.
            new UserService().AddUser("clerk", "pass1", "User", false, false, false, false, true);
            var clerk = new AuthService().Login("clerk", "pass1");
            // The students screen is built without a user argument, so the clerk is put in
            // Session.CurrentUser first.
            Session.CurrentUser = clerk;

            using var ui = new Ui();
            using var main = new MainForm(clerk);
            main.Show();
            Application.DoEvents();
            // The clerk can open the students screen but cannot restore a backup or manage users.
            Assert.Equal((true, false, false), (Ui.Find<Button>(main, "btnOpenStudents").Enabled, Ui.Find<Button>(main, "btnRestoreBackup").Enabled, Ui.Find<Button>(main, "btnOpenUsers").Enabled));

            using var students = new StudentsForm();
            students.Show();
            // With the add right but no edit right, saving is enabled and deleting is not.
            Assert.Equal((true, false), (Ui.Find<Button>(students, "btnSubmit").Enabled, Ui.Find<Button>(students, "btnDelete").Enabled));
        }
    }
}
