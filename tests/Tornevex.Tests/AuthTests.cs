/*
 * Checks sign-in and user management against the test database. It covers the seeded admin
 * account, the messages for a wrong password and for an inactive user, the audit row left by a
 * failed sign-in, and adding, editing, re-passwording and deleting a user.
 */
using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    public class AuthTests : TestDatabase
    {
        [Fact]
        public void SeededAdminSignsInAndWrongPasswordIsRefused()
        {
            var user = new AuthService().Login("admin", "admin123");
            Assert.Equal("Admin", user!.Role);

            // Assert.Throws<Exception> passes only for exactly System.Exception, so Login must
            // throw that type and not a subclass.
            var ex = Assert.Throws<Exception>(() => new AuthService().Login("admin", "wrong"));
            Assert.Equal("كلمة المرور غير صحيحة", ex.Message);
            Assert.Throws<Exception>(() => new AuthService().Login("nobody", "admin123"));
            // A failed sign-in under a name with no account still leaves an audit row that carries
            // the attempted name.
            Assert.Contains(new AuditLogService().GetAll(actionType: "فشل دخول"), x => x.Username == "nobody");
        }

        [Fact]
        public void DeactivatedUserCannotSignInUntilActivatedAgain()
        {
            var users = new UserService();
            // Only the user's active state is toggled below, so the permission flags play no part
            // in this test.
            users.AddUser("clerk", "pass1", "User", false, true, false, false, false);
            int id = users.GetAll().Single(x => x.Username == "clerk").UserID;

            users.ToggleActive(id, false);
            var ex = Assert.Throws<Exception>(() => new AuthService().Login("clerk", "pass1"));
            Assert.Equal("هذا المستخدم غير مفعل", ex.Message);

            users.ToggleActive(id, true);
            Assert.Equal(id, new AuthService().Login("clerk", "pass1")!.UserID);
        }

        [Fact]
        public void UsersAreAddedEditedGivenNewPasswordsAndDeleted()
        {
            var users = new UserService();
            users.AddUser("clerk", "pass1", "user", true, false, false, false, true);
            var clerk = users.GetAll().Single(x => x.Username == "clerk");
            // The lower-case role "user" is stored as "User". With the flags true, false, false,
            // false, true, reports and adding student data read back as 1 and payments as 0.
            Assert.Equal(("User", 1, 0, 1), (clerk.Role, clerk.CanAccessReports, clerk.CanAccessPayments, clerk.CanAddStudentData));

            // A second user with an existing username is refused.
            Assert.Throws<Exception>(() => users.AddUser("clerk", "x", "User", false, false, false, false, false));

            // An admin gets every permission whatever flags are sent.
            clerk.Role = "admin";
            clerk.CanAccessReports = 0;
            // The lower-case "admin" comes back as "Admin", with CanAccessReports forced back to
            // 1.
            users.UpdateUser(clerk);
            clerk = users.GetAll().Single(x => x.Username == "clerk");
            Assert.Equal(("Admin", 1, 1, 1), (clerk.Role, clerk.CanAccessReports, clerk.CanAccessExpenses, clerk.CanEditStudentData));

            users.ChangePassword(clerk.UserID, "newpass");
            // The old password stops working as soon as ChangePassword returns.
            Assert.Throws<Exception>(() => new AuthService().Login("clerk", "pass1"));
            var signedIn = new AuthService().Login("clerk", "newpass");

            // The user's audit rows keep the name after the user is deleted.
            users.Delete(signedIn!.UserID);
            Assert.DoesNotContain(users.GetAll(), x => x.Username == "clerk");
            Assert.Contains(new AuditLogService().GetAll(searchText: "clerk"), x => x.UserID == null);
        }
    }
}
