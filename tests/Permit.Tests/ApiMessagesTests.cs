/*
 * Checks that the resource string for an invalid status has a placeholder that string.Format fills
 * with the status.
 */
using PermitGenUtil.Resources;
using Xunit;

namespace Permit.Tests
{
    public class ApiMessagesTests
    {
        [Fact]
        public void InvalidApplicationStatusIsReadFromTheResxAndFormatsTheStatus()
        {
            Assert.Equal("Invalid application status: X.", string.Format(ApiMessages.ApplicationStatus_InvalidApplicationStatus, "X"));
        }
    }
}
