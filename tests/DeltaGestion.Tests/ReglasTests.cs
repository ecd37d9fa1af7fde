using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;
using DeltaGestion.Negocio;
using DeltaGestion.Objetos;

namespace DeltaGestion.Tests
{
    public class ReglasTests
    {
        // Every amount on invoices, receipts and purchases goes through this rounding: halves go up only when asked.
        [Fact]
        public void Redondear_rounds_halves_away_from_zero_only_when_asked()
        {
            Assert.Equal(2.35m, Utils.redondear(2.345m, 2, true));
            Assert.Equal(2.34m, Utils.redondear(2.345m, 2));
            Assert.Equal(-2.35m, Utils.redondear(-2.345m, 2, true));
            Assert.Equal(1.01m, Utils.redondear(1.005m, 2, true));
        }

        // Documents and points of sale are shown and printed as "0003 - 00000001".
        [Fact]
        public void AgregarCerosRestantes_pads_the_point_of_sale_and_number_without_cutting()
        {
            Assert.Equal("0003", Utils.agregarCerosRestantes("3", 4));
            Assert.Equal("00000001", Utils.agregarCerosRestantes("1", 8));
            Assert.Equal("123456789", Utils.agregarCerosRestantes("123456789", 8));
        }

        // The ARBA perception and retention files write the CUIT as 20-12345678-9 and amounts with a decimal comma and no groups.
        [Fact]
        public void ARBA_line_fields_format_the_cuit_and_amounts()
        {
            Assert.Equal("20-12345678-9", Utils.agregarGuionesCUIT(20123456789L));
            Assert.Equal("1234567,50", Utils.NumeroSinSeparador(1234567.5m));
            Assert.Equal("-1234,57", Utils.NumeroSinSeparador(-1234.567m));
            Assert.Equal("1234567.50", Utils.NumeroSinSeparador(1234567.5m, null, 2, "."));
        }

        // Barcodes generated for articles end in the EAN-13 check digit; a code of another length is refused.
        [Fact]
        public void ObtenerDigitoVerificadorEan13_computes_the_check_digit_and_refuses_other_lengths()
        {
            Assert.Equal(1, ArticuloNegocio.ObtenerDigitoVerificadorEan13("4006381333931"));
            Assert.Equal(9, ArticuloNegocio.ObtenerDigitoVerificadorEan13("7790001000010"));
            Assert.Throws<Exception>(() => ArticuloNegocio.ObtenerDigitoVerificadorEan13("779000100001"));
        }

        // Quantities read from GS1 codes (AI 37) have three implied decimals; unreadable text counts as no quantity.
        [Fact]
        public void ObtenerDecimalDesdeGS1_AIVarCount_reads_three_implied_decimals()
        {
            Assert.Equal(12.345m, Utils.ObtenerDecimalDesdeGS1_AIVarCount("0012345"));
            Assert.Equal(0.005m, Utils.ObtenerDecimalDesdeGS1_AIVarCount("0005"));
            Assert.Equal(0m, Utils.ObtenerDecimalDesdeGS1_AIVarCount("abc"));
            Assert.Equal(0m, Utils.ObtenerDecimalDesdeGS1_AIVarCount(null));
        }

        // Invoices and delivery notes find weighed articles by the PLU and grams the scale's mask marks in its barcode.
        [Fact]
        public void Balanza_mask_takes_the_PLU_and_grams_at_the_marked_positions()
        {
            var balanza = new Balanza { Mascara_barcode = "20CCCCCPPPPPX" };
            Assert.Equal("12345", BalanzaNegocio.ObtenerPLUDesdeBarcode(balanza, "2012345012503"));
            Assert.Equal("01250", BalanzaNegocio.ObtenerGramosDesdeBarcode(balanza, "2012345012503"));
            Assert.Equal("01250", BalanzaNegocio.ObtenerGramosDesdeBarcode(new Balanza { Mascara_barcode = "2CCCCCPPPPP" }, "21234501250"));
            Assert.Equal("", BalanzaNegocio.ObtenerPLUDesdeBarcode(balanza, "2012345"));
        }

        // Recurring services and the service period of an invoice move by calendar months, clamped to the month's end.
        [Fact]
        public void Service_periods_move_by_months_across_year_ends_and_leap_years()
        {
            Assert.Equal(new DateTime(2024, 2, 29), ServicioRecurrenteNegocio.CalcularProximoPeriodo(ServicioRecurrente.Periodicidad.Mensual, ServicioRecurrente.Ciclo.Inmediato, new DateTime(2024, 1, 31)));
            Assert.Equal(new DateTime(2025, 2, 28), ServicioRecurrenteNegocio.CalcularProximoPeriodo(ServicioRecurrente.Periodicidad.Anual, ServicioRecurrente.Ciclo.Inmediato, new DateTime(2024, 3, 1), true));
            Assert.Equal(new DateTime(2025, 1, 1), Utils.ObtenerDTPrimerDiaMesSiguiente(new DateTime(2024, 12, 15)));
            Assert.Equal(new DateTime(2024, 2, 29), Utils.ObtenerDTUltimoDiaMesSiguiente(new DateTime(2024, 1, 31)));
            Assert.Equal(ServicioRecurrente.Periodicidad.Trimestral, ServicioRecurrenteNegocio.ObtenerPeriodicidadDesdeFechas(new DateTime(2024, 1, 1), new DateTime(2024, 3, 31)));
            Assert.Equal(ServicioRecurrente.Periodicidad.Cuatrimestral, ServicioRecurrenteNegocio.ObtenerPeriodicidadDesdeFechas(new DateTime(2024, 1, 1), new DateTime(2024, 4, 30)));
        }

        // Invoices with a surcharge report the untaxed net to AFIP and the VAT books: the surcharge is split between the taxed and untaxed parts.
        [Fact]
        public void CalcularNoGravadoNeto_gives_the_untaxed_part_of_a_surcharge_or_discount()
        {
            var doc = (Documento)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Documento));
            doc.Gravado = 100; doc.No_gravado = 100; doc.Recargo = 20;
            doc.Ivas = new System.Collections.Generic.List<IVA> { new IVA { Base = 110 } };
            Assert.Equal(110m, DocumentoNegocio.CalcularNoGravadoNeto(doc));
            doc.Recargo = 0; doc.Descuento = 30; doc.Ivas[0].Base = 90;
            Assert.Equal(80m, DocumentoNegocio.CalcularNoGravadoNeto(doc));
        }

        // At start the program runs the installed executable and updates only when it reports a newer version than 36.14.
        [Fact]
        public void ComprobarDeltaExe_finds_a_newer_version_by_major_then_minor()
        {
            bool es_delta = false, es_mas_nuevo = false;
            DeltaGestionNegocio.ComprobarDeltaExe("Delta Gestion\nV:35:20\nx", ref es_delta, ref es_mas_nuevo);
            Assert.True(es_delta);
            Assert.False(es_mas_nuevo);
            DeltaGestionNegocio.ComprobarDeltaExe("Delta Gestion\nV:36:15\nx", ref es_delta, ref es_mas_nuevo);
            Assert.True(es_mas_nuevo);
        }

        // The pending-debt listing shows an entity only when its debt, to the cent, is above the threshold.
        [Fact]
        public void EstaLejosDesdeOrigen_compares_to_the_cent()
        {
            Assert.True(Utils.EstaLejosDesdeOrigen(100.01m, 100m));
            Assert.False(Utils.EstaLejosDesdeOrigen(100.004m, 100m));
            Assert.False(Utils.EstaLejosDesdeOrigen(-5m, 0m));
        }

        // Documents, stock lists and account statements are e-mailed only to an address with a user, an @ and a dotted domain.
        [Fact]
        public void ValidarEmail_accepts_only_user_at_dotted_domain()
        {
            Assert.True(Utils.ValidarEmail("ventas@empresa.com.ar"));
            Assert.False(Utils.ValidarEmail("ventas@empresa"));
            Assert.False(Utils.ValidarEmail("ventas.empresa.com"));
            Assert.False(Utils.ValidarEmail(null));
        }

        // The IIBB padron import reads type, publication and validity dates from the first line; an empty file is refused.
        [Fact]
        public void ObtenerPrimerRegistroPadronDesdeArchivo_reads_the_header_fields_of_the_first_line()
        {
            string ruta = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.WriteAllText(ruta, "AJ;2024-01-25;2024-02-01;2024-02-29;20123456789;D;A;N;3.5;0\n");
                var registro = DeltaGestion.Objetos.AFIP.PadronIIBBNegocio.ObtenerPrimerRegistroPadronDesdeArchivo(ruta);
                Assert.Equal("AJ", registro.Tipo_padron);
                Assert.Equal(new DateTime(2024, 1, 25), registro.Fecha_publicacion);
                Assert.Equal(new DateTime(2024, 2, 1), registro.Vigencia_desde);
                Assert.Equal(new DateTime(2024, 2, 29), registro.Vigencia_hasta);
                System.IO.File.WriteAllText(ruta, "");
                Assert.Throws<InvalidOperationException>(() => DeltaGestion.Objetos.AFIP.PadronIIBBNegocio.ObtenerPrimerRegistroPadronDesdeArchivo(ruta));
            }
            finally { System.IO.File.Delete(ruta); }
        }

        // The CAE barcode of printed invoices ends in AFIP's check digit: odd positions from the left weigh 3, even ones 1.
        [Fact]
        public void CalcularDigitoVerificador_weighs_odd_positions_from_the_left_by_three()
        {
            var pventa = (PuntoVenta)FormatterServices.GetUninitializedObject(typeof(PuntoVenta));
            Fijar(pventa, "_numero", (short)1);
            var doc = (Documento)FormatterServices.GetUninitializedObject(typeof(Documento));
            Fijar(doc, "_tipo_docum", (short)1);
            Fijar(doc, "_letra", "A");
            Fijar(doc, "_punto_venta", pventa);
            Fijar(doc, "_cae", 70000000000001L);
            Fijar(doc, "_cae_vto", new DateTime(2024, 1, 31));
            doc.Cuit_emisor = 20123456789L;

            DocumentoNegocio.CalcularDigitoVerificador(doc);

            Assert.Equal("201234567890100017000000000000120240131", doc.Cae_barras);
            Assert.Equal(8, doc.Cae_verificador);
        }

        private static void Fijar(object o, string nombre, object valor)
        {
            o.GetType().GetProperty(nombre, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, valor);
        }

        // A loaded concurrent task keeps its second parameter; the stored result goes to the task's log.
        [Fact]
        public void Loading_a_thread_with_a_result_keeps_parametro_2()
        {
            var t = new DataTable();
            foreach (var c in new[] { "id", "fecha", "tarea", "iniciador", "usuario_windows", "parametro1", "parametro2", "estado", "resultado" })
                t.Columns.Add(c, typeof(object));
            t.Rows.Add(7, DBNull.Value, "tarea", DBNull.Value, DBNull.Value, "p1", "p2", 1, "listo");

            var tc = (ThreadConcurrente)typeof(ThreadsConcurrentesNegocio)
                .GetMethod("CompletarDatosThreadConcurrente", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { t.Rows[0], new ThreadConcurrente() });

            Assert.Equal("p2", tc.Parametro_2);
            Assert.Equal("listo", tc.Log);
        }
    }
}
