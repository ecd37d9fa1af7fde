using System.Linq;
using System.Windows.Forms;
using DeltaGestion.GUI;
using Xunit;

namespace DeltaGestion.Tests
{
    public class DialogosTests
    {
        // The forms that ask for a text (support key, barcode 128, e-mail subject) read dato only
        // when dato_confirmado is set.
        [Fact]
        public void frmInputText_gives_the_typed_text_when_accepted_and_keeps_the_proposal_when_cancelled()
        {
            using (var aceptado = new frmInputText("Prueba", "Texto:", "propuesto"))
            {
                aceptado.Shown += (s, e) =>
                {
                    aceptado.Controls.OfType<TextBox>().First().Text = "escrito";
                    aceptado.Controls.OfType<Button>().First(b => b.Text == "Aceptar").PerformClick();
                };
                aceptado.ShowDialog();
                Assert.True(aceptado.dato_confirmado);
                Assert.Equal("escrito", aceptado.dato);
            }
            using (var cancelado = new frmInputText("Prueba", "Texto:", "propuesto"))
            {
                cancelado.Shown += (s, e) =>
                {
                    cancelado.Controls.OfType<TextBox>().First().Text = "escrito";
                    cancelado.Controls.OfType<Button>().First(b => b.Text == "Cancelar").PerformClick();
                };
                cancelado.ShowDialog();
                Assert.False(cancelado.dato_confirmado);
                Assert.Equal("propuesto", cancelado.dato);
            }
        }

        // The print paths (quote list, documents) go on to a PDF when generaPDF is set; on a machine
        // with no printer installed that is the only way out of the picker.
        [Fact]
        public void frmSeleccionarImpresora_accepts_a_pdf_with_the_copies_even_with_no_printer_chosen()
        {
            using (var selector = new frmSeleccionarImpresora("no existe"))
            {
                selector.Shown += (s, e) =>
                {
                    selector.Controls.OfType<NumericUpDown>().First().Value = 2;
                    selector.Controls.OfType<CheckBox>().First().Checked = true;
                    selector.Controls.OfType<Button>().First(b => b.Text == "Aceptar").PerformClick();
                };
                Assert.Equal(DialogResult.OK, selector.ShowDialog());
                Assert.True(selector.generaPDF);
                Assert.Equal(2, selector.copias);
                Assert.NotNull(selector.impresora_seleccionada);
            }
        }
    }
}
