using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeltaGestion.GUI;
using DeltaGestion.Objetos;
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

        // The order list prints what it shows, so one listed order goes on to the printer picker.
        [Fact]
        public void frmListarPedidos_print_offers_the_printer_picker_for_a_single_order()
        {
            using (var listado = new frmListarPedidos())
            {
                var grilla = listado.Controls.Find("dgvPedidos", true).OfType<DataGridView>().First();
                grilla.DataSource = new List<ReportePedidosGenerados.ReportePedidosGenerados_Fila>
                {
                    new ReportePedidosGenerados.ReportePedidosGenerados_Fila { Id = 1, Impreso = "0001-00000001", Cliente = "Cliente", Total = 100 }
                };
                Assert.Equal(1, grilla.Rows.Count);
                string abierto = null;
                var reloj = new Timer { Interval = 200 };
                reloj.Tick += (s, e) =>
                {
                    var dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != listado);
                    if (dialogo == null) return;
                    reloj.Stop();
                    abierto = dialogo.GetType().Name;
                    dialogo.Close();
                };
                reloj.Start();
                typeof(frmListarPedidos).GetMethod("ImprimirPedidos", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(listado, null);
                reloj.Stop();
                Assert.Equal("frmSeleccionarImpresora", abierto);
            }
        }

        // Delete takes the orders listed; when the filters match none, nothing is offered for deletion.
        [Fact]
        public void frmListarPedidos_delete_with_filters_matching_no_order_offers_none()
        {
            using (var listado = new frmListarPedidos())
            {
                var filas = new System.ComponentModel.BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>
                {
                    new ReportePedidosGenerados.ReportePedidosGenerados_Fila { Id = 1, Impreso = "0001-00000001", Cliente = "Cliente", Total = 100 },
                    new ReportePedidosGenerados.ReportePedidosGenerados_Fila { Id = 2, Impreso = "0001-00000002", Cliente = "Cliente", Total = 50 }
                };
                var campos = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                typeof(frmListarPedidos).GetField("filas_reporte", campos).SetValue(listado, filas);
                typeof(frmListarPedidos).GetField("filas_filtradas", campos).SetValue(listado, new System.ComponentModel.BindingList<ReportePedidosGenerados.ReportePedidosGenerados_Fila>());
                int botones = 0;
                var reloj = new Timer { Interval = 200 };
                reloj.Tick += (s, e) =>
                {
                    var aviso = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != listado);
                    if (aviso == null) return;
                    reloj.Stop();
                    botones = aviso.Controls.OfType<Button>().Count();
                    aviso.Close();
                };
                reloj.Start();
                typeof(frmListarPedidos).GetMethod("btnEliminar_Click", campos).Invoke(listado, new object[] { null, EventArgs.Empty });
                reloj.Stop();
                // The plain notice (one button), not the Yes/No delete question.
                Assert.Equal(1, botones);
            }
        }

        // The article form's "asociar unidad de medida" dialog: the unit, factor and action boxes must not lie under the article box.
        [Fact]
        public void frmAsociarUnidadMedida_unit_factor_and_action_boxes_are_not_under_the_article_box()
        {
            using (var dialogo = new frmAsociarUnidadMedida("Artículo"))
            {
                Control articulo = dialogo.Controls.Find("gbxCDC", false).Single();
                foreach (string nombre in new[] { "cmbUnidad", "txtFactor", "cmbAccionPrecio" })
                {
                    Control campo = dialogo.Controls.Find(nombre, true).Single();
                    var area = campo.Bounds;
                    area.Offset(campo.Parent.Location);
                    Assert.False(articulo.Bounds.IntersectsWith(area), nombre + " lies under the article box");
                }
            }
        }

        // A towns table dragged past the right or bottom margin is pulled back to 155 pixels inside that edge,
        // as the left edge is put at 155, instead of jumping to the far side.
        [Fact]
        public void frmTablaLocalidades_dragged_past_the_right_and_bottom_is_pulled_back_inside_that_edge()
        {
            using (var form = new frmTablaLocalidades())
            {
                System.Drawing.Rectangle area = Screen.FromControl(form).WorkingArea;
                form.Location = new System.Drawing.Point(area.Right - form.Width + 200, area.Bottom - form.Height + 200);
                typeof(frmTablaLocalidades).GetMethod("VerificarPosicion", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
                Assert.Equal(area.Right - 155, form.Right);
                Assert.Equal(area.Bottom - 155, form.Bottom);
            }
        }

        // Opened near the top of a working area less than 200 pixels taller than the form (1280x720 for
        // this form), the top and bottom checks must settle instead of moving it back and forth.
        [Fact]
        public void frmTablaLocalidades_opened_near_the_top_of_a_short_screen_settles_inside_it()
        {
            using (var form = new frmTablaLocalidades())
            {
                System.Drawing.Rectangle area = Screen.FromControl(form).WorkingArea;
                form.Height = area.Height - 150;
                form.Location = new System.Drawing.Point(200, 2);
                Assert.Equal(155, form.Top);
                Assert.True(form.Bottom - 150 <= area.Bottom);
            }
        }

        // The withholding data dialog is fixed-size; its Accept button has to lie inside the shown client area.
        [Fact]
        public void frmDatosRetencion_shows_its_accept_button_inside_the_dialog()
        {
            using (var dialogo = new frmDatosRetencion(new DocumentoPago(), System.DateTime.Today))
            {
                bool dentro = false;
                dialogo.Shown += (s, e) =>
                {
                    var aceptar = dialogo.Controls.Find("btnAceptar", true).OfType<Button>().First();
                    dentro = dialogo.ClientRectangle.Contains(aceptar.Bounds);
                    dialogo.Close();
                };
                dialogo.ShowDialog();
                Assert.True(dentro);
            }
        }

        // The article form adds each unit the dialog hands back; a surcharge given for one article
        // must not come back with the same unit on the next one.
        [Fact]
        public void frmAsociarUnidadMedida_surcharge_for_one_article_does_not_stay_on_the_unit_for_the_next()
        {
            DatosGenerales.unidades_medida = new List<UnidadMedida> { new UnidadMedida { Id = 1, Codigo = "CJ", Nombre = "Caja", Factor = 12 } };
            var recibidas = new List<UnidadMedida>();
            foreach (decimal porcentaje in new[] { 10m, 0m })
            {
                using (var dialogo = new frmAsociarUnidadMedida("Artículo"))
                {
                    dialogo.medidaAgregada += u => recibidas.Add(u);
                    // Shown binds both combos, then stops where it reads the user's role (Configuracion).
                    try { dialogo.Show(); } catch (TypeInitializationException) { }
                    dialogo.Controls.Find("numRecargo", true).OfType<NumericUpDown>().First().Value = porcentaje;
                    dialogo.Controls.Find("btnAgregar", true).OfType<Button>().First().PerformClick();
                }
            }
            Assert.Equal(2, recibidas.Count);
            Assert.Equal(10m, recibidas[0].Recargo);
            Assert.Equal(0m, recibidas[1].Recargo);
        }
    }
}
