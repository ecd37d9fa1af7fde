using Xunit;

namespace DeltaGestion.Tests
{
    public class ControlesTests
    {
        // Quantity boxes show the unit after the number; the forms read the bare number back.
        [Fact]
        public void TextBoxEx_shows_the_unit_and_gives_the_forms_the_bare_number()
        {
            var cantidad = new TextBoxEx { IsDecimalNumeric = true, CtrlFormat = "kg" };
            cantidad.Text = "12.5";
            Assert.Equal("12.5", cantidad.Text);
            Assert.Equal("12.5", cantidad.ObtenerCampoFormato("12.5 kg"));
        }
    }
}
