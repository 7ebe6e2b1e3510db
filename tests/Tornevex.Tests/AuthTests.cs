using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    public class AuthTests : TestDatabase
    {
        [Fact]
        public void SeededAdminSignsIn()
        {
            var user = new AuthService().Login("admin", "admin123");
            Assert.Equal("Admin", user!.Role);
        }
    }
}
