/*
 * Unit tests for two rules that need no database: text encrypted by Util comes back unchanged
 * through the configurator's decryptor, and the mapping catalog's upper-case names parse to their
 * RenlazaFieldType members.
 */
using System;
using Renlaza.DBSynchronization.Business.Rules;
using Renlaza.DBSynchronization.Data.Objects;
using Xunit;

namespace Renlaza.Tests
{
    public class RulesTests
    {
        [Fact]
        public void EncryptedTextDecryptsToTheSameTextAndDiffersFromIt()
        {
            string secret = Util.Encrypt("S3cret!");
            Assert.NotEqual("S3cret!", secret);
            Assert.Equal("S3cret!", Renlaza.DBSynchronization.Configurator.EncriptorFactory.Decript(secret));
        }

        [Theory]
        [InlineData("USERNAME", RenlazaFieldType.Login)]
        [InlineData("MAIL", RenlazaFieldType.Email)]
        [InlineData("MOVIL", RenlazaFieldType.Mobile)]
        [InlineData("UIDLDAP", RenlazaFieldType.Guid)]
        [InlineData("USERSTATUS", RenlazaFieldType.UserState)]
        [InlineData("INMEDIATEBOSS", RenlazaFieldType.ImmediateBoss)]
        public void MappingCatalogNamesParseToTheirField(string name, RenlazaFieldType field)
        {
            // The true argument makes Enum.Parse ignore case, so a name such as MAIL matches the
            // Email member.
            Assert.Equal(field, (RenlazaFieldType)Enum.Parse(typeof(RenlazaFieldType), name, true));
        }
    }
}
