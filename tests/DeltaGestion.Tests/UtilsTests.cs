using Xunit;

namespace DeltaGestion.Tests
{
    public class UtilsTests
    {
        // The DAO layer pastes text into SQL through this escape: a quote must not close the literal.
        [Fact]
        public void EscapeCharsMySQL_doubles_backslashes_before_escaping_quotes()
        {
            Assert.Equal(@"O\'Brien \\ C:\\x\\\'", @"O'Brien \ C:\x\'".EscapeCharsMySQL());
            Assert.Null(((string)null).EscapeCharsMySQL());
        }

        // Companies and customers are accepted only with a CUIT whose check digit is right.
        [Fact]
        public void CUITValido_checks_the_digit_and_rejects_short_or_formatted_numbers()
        {
            Assert.True(Utils.CUITValido("20111111112"));
            Assert.False(Utils.CUITValido("20111111113"));
            Assert.False(Utils.CUITValido("2011111111"));
            Assert.False(Utils.CUITValido("20-11111111-2"));
        }
    }
}
