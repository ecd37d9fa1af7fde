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
    }
}
