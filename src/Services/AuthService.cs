/*
 * Checks a username and password against the stored user and returns that user, throwing a message
 * on any failure. Each outcome, success or one of the three failures, writes exactly one audit
 * entry before returning or throwing. The username is passed explicitly on every entry so it is
 * attributed even when no session exists yet.
 */
using Tornevex.Models;
using Tornevex.Repositories;
using Tornevex.Helpers;

namespace Tornevex.Services
{
    public class AuthService
    {
        private readonly UsersRepository _repo = new();
        private readonly AuditLogService _auditLogService = new();
        public User? Login(string username, string password)
        {
            var user = _repo.GetByUsername(username);
            if (user == null)
            {
                // An unknown user has no id, so the entry has no entity and no actor, only the
                // name as typed.
                _auditLogService.Log(
                    "فشل دخول",
                    "تسجيل الدخول",
                    null,
                    $"محاولة دخول باسم مستخدم غير موجود: {username}",
                    null,
                    username);

                throw new Exception("اسم المستخدم غير موجود");
            }

            // The typed password is hashed and compared as a string with the stored hash. Because
            // the checks run in this order, an inactive account given a wrong password reports the
            // wrong password, not the inactive state.
            var hash = PasswordHelper.Hash(password);

            if (user.PasswordHash != hash)
            {
                _auditLogService.Log(
                    "فشل دخول",
                    "تسجيل الدخول",
                    user.UserID,
                    $"كلمة مرور غير صحيحة للمستخدم {user.Username}",
                    user,
                    user.Username);

                throw new Exception("كلمة المرور غير صحيحة");
            }

            // UserService.ToggleActive sets IsActive to 0 to stop a user signing in.
            if (user.IsActive == 0)
            {
                _auditLogService.Log(
                    "فشل دخول",
                    "تسجيل الدخول",
                    user.UserID,
                    $"محاولة دخول لمستخدم غير مفعل {user.Username}",
                    user,
                    user.Username);

                throw new Exception("هذا المستخدم غير مفعل");
            }

            _auditLogService.Log(
                "دخول",
                "تسجيل الدخول",
                user.UserID,
                $"تسجيل دخول ناجح للمستخدم {user.Username}",
                user,
                user.Username);

            return user;
        }

    }
}
