/*
 * Checks that ApplicationAssociationRegistrationFactory.Create hands out an object whose exact
 * type is ApplicationAssociationRegistration, not null and not another implementation.
 */
using Nokia.Multimedia.Euphoria.Common.Utility;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class ApplicationAssociationRegistrationTests
    {
        [Fact]
        public void CreateHandsOutTheShellsObject()
        {
            IApplicationAssociationRegistration registration = ApplicationAssociationRegistrationFactory.Create();

            Assert.NotNull(registration);
            Assert.IsType<ApplicationAssociationRegistration>(registration);
        }
    }
}
