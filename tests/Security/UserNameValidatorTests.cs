using System;
using System.ServiceModel;
using MinoTia.Security.Authentication;
using Xunit;

namespace TORSATRA.Tests.Security
{
    /// <summary>The user-name validator of 012, as a service host of the WindowsUserName behavior calls it.</summary>
    public class UserNameValidatorTests
    {
        [Fact]
        public void RefusesAWrongPasswordAnUnknownNameAndAnEmptyName()
        {
            var validator = new UserNameValidator();
            Assert.Equal("Unknown user name or wrong password.", Assert.Throws<FaultException>(() => validator.Validate("Everyone", "any")).Message);

            Assert.Equal("Unknown user name or wrong password.", Assert.Throws<FaultException>(() => validator.Validate(@"TORSATRA\nobody", "any")).Message);
            Assert.Throws<ArgumentException>(() => validator.Validate("", "any"));
        }
    }
}
