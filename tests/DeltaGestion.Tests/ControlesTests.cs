/*
 * Builds the custom controls directly and checks how they filter keys, format numbers with a unit
 * or symbol, ignore spin buttons when read-only, clear a form and link fields to captions. The
 * three nested subclasses expose protected members (OnKeyPress, CleanForm), so key presses and
 * clearing run through the controls' own code without a keyboard or a user. The key test switches
 * the thread culture to es-AR and restores it in finally. The form tests show the form and pump
 * messages with Application.DoEvents before binding or asserting.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DeltaGestion.Tests
{
    public class ControlesTests
    {
        // Key presses reach the controls' own handlers as they would from the keyboard.
        class TextBoxTecla : TextBoxEx { public bool Tecla(ref char c) { var e = new KeyPressEventArgs(c); OnKeyPress(e); c = e.KeyChar; return e.Handled; } }
        /// <summary>
        /// Unlike TextBoxTecla, this only reports whether the key was handled, and any change the
        /// handler makes to KeyChar is dropped.
        /// </summary>
        class ComboTecla : ComboBoxEx { public bool Tecla(char c) { var e = new KeyPressEventArgs(c); OnKeyPress(e); return e.Handled; } }
        /// <summary>
        /// Runs CleanForm on the whole form, with false passed as it stands.
        /// </summary>
        class Formulario : FormEx { public void Limpiar() { CleanForm(this, false); } }

        // Quantity boxes show the unit after the number; the forms read the bare number back.
        [Fact]
        public void TextBoxEx_shows_the_unit_and_gives_the_forms_the_bare_number()
        {
            // The unit stays out of Text, which reads "12.5", while ObtenerCampoFormato strips it
            // from a displayed "12.5 kg" to give "12.5".
            var cantidad = new TextBoxEx { IsDecimalNumeric = true, CtrlFormat = "kg" };
            cantidad.Text = "12.5";
            Assert.Equal("12.5", cantidad.Text);
            Assert.Equal("12.5", cantidad.ObtenerCampoFormato("12.5 kg"));
        }

        // Amount and quantity boxes of every form: digits only, keypad point as the local comma (once), Enter kept out.
        [Fact]
        public void TextBoxEx_keys_digits_only_keypad_point_as_local_comma_and_Enter_swallowed()
        {
            // The culture is saved so that finally can restore it; otherwise later tests on this
            // thread would keep running under es-AR.
            var cultura = Thread.CurrentThread.CurrentCulture;
            // es-AR uses a comma as its decimal separator, so a typed '.' is expected to come back
            // as ','.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-AR");
            try
            {
                var entero = new TextBoxTecla { IsNumeric = true };
                // Handled true means the key is refused: 'a' is rejected and '7' passes.
                char c = 'a'; Assert.True(entero.Tecla(ref c));
                c = '7'; Assert.False(entero.Tecla(ref c));

                var importe = new TextBoxTecla { IsDecimalNumeric = true };
                importe.Text = "12";
                // "12" has no separator yet, so '.' is accepted and rewritten to ',' through the
                // ref argument.
                c = '.'; Assert.False(importe.Tecla(ref c));
                Assert.Equal(',', c);
                importe.Text = "12,5";
                // "12,5" already holds a comma, so a second point is refused.
                c = '.'; Assert.True(importe.Tecla(ref c));

                // Enter is swallowed by default, and with CancelKeyPressEX set it is let through,
                // as the next assert shows.
                c = '\r'; Assert.True(importe.Tecla(ref c));
                importe.CancelKeyPressEX = true;
                c = '\r'; Assert.False(importe.Tecla(ref c));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        // Discount and price-update percentages: the form reads Value after the user types "25" or edits "35%".
        [Fact]
        public void NumericUpDownEx_with_percent_sign_reads_back_the_typed_value()
        {
            // The symbol is appended to the shown text, so Value 10 displays as "10%".
            var porcentaje = new NumericUpDownEx { CustomSymbolAtEnd = '%', Maximum = 100, Value = 10 };
            Assert.Equal("10%", porcentaje.Text);
            // A bare "25" sets Value to 25 and is redisplayed as "25%", and text that already
            // carries the '%' ("35%") also parses, to 35.
            porcentaje.Text = "25";
            Assert.Equal(25, porcentaje.Value);
            Assert.Equal("25%", porcentaje.Text);
            porcentaje.Text = "35%";
            Assert.Equal(35, porcentaje.Value);
        }

        // Forms lock their numeric boxes with ReadOnly in view mode; the spin buttons must not change them.
        [Fact]
        public void NumericUpDownEx_read_only_ignores_the_spin_buttons()
        {
            var numero = new NumericUpDownEx { Value = 5, ReadOnly = true };
            // If the clicks counted, one up and two downs would leave 4; read-only keeps 5, and
            // after unlocking one up gives 6.
            numero.UpButton();
            numero.DownButton();
            numero.DownButton();
            Assert.Equal(5, numero.Value);
            numero.ReadOnly = false;
            numero.UpButton();
            Assert.Equal(6, numero.Value);
        }

        // Pick-only lists (order state, price action, letter) refuse typing when CancelKeys is set.
        [Fact]
        public void ComboBoxEx_with_CancelKeys_swallows_typing_and_Escape()
        {
            var libre = new ComboTecla();
            // (char)27 is Escape; without CancelKeys neither it nor a letter is marked handled.
            Assert.False(libre.Tecla('a'));
            Assert.False(libre.Tecla((char)27));
            var cerrado = new ComboTecla { CancelKeys = true };
            Assert.True(cerrado.Tecla('a'));
            Assert.True(cerrado.Tecla((char)27));
        }

        // "New" in the article, entity, receipt and document forms empties the fields with CleanForm.
        [Fact]
        public void FormEx_CleanForm_empties_fields_deselects_bound_combos_and_keeps_untagged_lists()
        {
            using (var formulario = new Formulario())
            {
                var nombre = new TextBoxEx { Text = "Perez" };
                var grupo = new GroupBox();
                // The CUIT box sits inside a GroupBox to check that clearing reaches nested
                // containers.
                var cuit = new TextBoxEx { Text = "20123456786" };
                grupo.Controls.Add(cuit);
                var numero = new NumericUpDownEx { Value = 7 };
                var rubro = new ComboBoxEx();
                // The "Limpiar" tag marks this list for emptying, while fijos has no tag and must
                // keep its one item.
                var items = new ListBoxEx { Tag = "Limpiar" };
                items.Items.Add("a");
                var fijos = new ListBoxEx();
                fijos.Items.Add("b");
                formulario.Controls.AddRange(new Control[] { nombre, grupo, numero, rubro, items, fijos });
                formulario.Show();
                Application.DoEvents();
                // rubro is bound only after the form is shown and its pending messages are
                // processed.
                rubro.DisplayMember = "Value";
                rubro.ValueMember = "Key";
                rubro.DataSource = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(1, "Almacen"), new KeyValuePair<int, string>(2, "Bazar") };
                // Value 2 selects "Bazar" at index 1; clearing must leave index -1, not fall back
                // to the first item.
                rubro.SelectedValue = 2;

                formulario.Limpiar();

                Assert.Equal("", nombre.Text);
                Assert.Equal("", cuit.Text);
                Assert.Equal(0, numero.Value);
                Assert.Equal(-1, rubro.SelectedIndex);
                Assert.Empty(items.Items);
                Assert.Single(fijos.Items);
            }
        }

        // The "Debe ingresar <field>" warnings name the caption that SetNotNull links when shown.
        [Fact]
        public void FormEx_links_each_field_to_its_caption_when_shown()
        {
            using (var formulario = new FormEx())
            {
                var etiqueta = new Label { Name = "lblNombre", Text = "Nombre" };
                var nombre = new TextBoxEx { NotNull = true, LabelForNotNull = "lblNombre" };
                // rubro is not NotNull yet is still linked, so linking follows LabelForNotNull
                // alone.
                var rubro = new ComboBoxEx { LabelForNotNull = "lblNombre" };
                // A caption name with no matching control leaves LblForNotNull null instead of
                // failing.
                var otro = new TextBoxEx { NotNull = true, LabelForNotNull = "lblNoExiste" };
                formulario.Controls.AddRange(new Control[] { etiqueta, nombre, rubro, otro });
                formulario.Show();
                Application.DoEvents();
                // The links are read only after Show and DoEvents, since the test expects them to
                // be set when the form is shown.
                Assert.Same(etiqueta, nombre.LblForNotNull);
                Assert.Same(etiqueta, rubro.LblForNotNull);
                Assert.Null(otro.LblForNotNull);
            }
        }
    }
}
