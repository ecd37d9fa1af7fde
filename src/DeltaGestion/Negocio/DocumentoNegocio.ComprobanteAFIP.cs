/*
 * Turns a scanned reading into a document: the text after a fixed separator character is
 * Base64-decoded into JSON, its fields build a Documento, and one placeholder item plus one 21%
 * VAT line are attached. Any failure yields null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Web;
using DeltaGestion.Objetos;
using System.Globalization;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DeltaGestion.Negocio
{
    internal sealed partial class DocumentoNegocio
    {
        public static Objetos.Documento DeserializarComprobanteAFIP(string lecturaRealizada)
		{
			Objetos.Documento documento = null;
            try{
			Char caracterSeparador = (Char)37832;
			string separador = Convert.ToString(caracterSeparador);
			string[] separadores = new string[1] { separador };


			// Index 1 is the second non-empty segment; a reading with no separator throws here and
			// ends as null.
			var json = Utils.Base64Decode(lecturaRealizada.Split(separadores, StringSplitOptions.RemoveEmptyEntries)[1]);

			dynamic comprobanteJson = JsonConvert.DeserializeObject(json);

			// The date is read with Argentine culture, so day comes before month.
			var fecha = DateTime.Parse(comprobanteJson.fecha.ToString(),
										CultureInfo.CreateSpecificCulture("es-AR")
									);

			int tipo = Convert.ToInt32(comprobanteJson.cbteTipo.ToString());
			long cuit = Convert.ToInt64(comprobanteJson.cuit.ToString());
			int puntoVenta = Convert.ToInt32(comprobanteJson.ptoVta.ToString());
			decimal total = Convert.ToDecimal(comprobanteJson.importe.ToString());
			short tipoComprobante = Convert.ToInt16(comprobanteJson.codComprobante.ToString());

			long Cae = Convert.ToInt64(comprobanteJson.codAut.ToString());

			documento = new Objetos.Documento();
			documento.Fecha = fecha;
			documento.Cuit_emisor = cuit;
			documento.Entidad = new Objetos.Entidad(
														cuit,
														true,
														false,
														false,
														false,
														false
													);
			documento.Punto_venta = new Objetos.PuntoVenta { Numero = (short)puntoVenta };
			documento.Tipo_docum = (DocumentoNegocio.ObtenerDocumentoTipoLetraPorCodigoAFIP(
										new Objetos.Documento { Codigo_Comprobante_AFIP = tipoComprobante }
									)).Tipo_docum;
			documento.Total = total;
			// Total is treated as VAT-inclusive at 21%: a total of 121 gives Gravado 100 and Iva
			// 21. Iva is computed by subtraction so Gravado plus Iva always equals Total despite
			// rounding.
			documento.Gravado = Utils.redondear(documento.Total / 1.21m, Configuracion.Parametros.Decimales_n, true);
			documento.Iva = documento.Total - documento.Gravado;
			documento.Cae = Cae;

			// The comprobante carries no line detail, so a single item of quantity one stands for
			// the whole amount.
			var documentoItem = new DeltaGestion.Objetos.DocumentoItem();
			documentoItem.Cantidad = decimal.One;
			documentoItem.Descripcion = "*";
			documentoItem.IVA = 21;
			documentoItem.IVA_Valor = documento.Iva;
			var iva = new DeltaGestion.Objetos.IVA();
			iva.Base = documento.Gravado;
			iva.Porcentaje = 21;
			iva.Valor = documento.Iva;

			documento.Items = new List<DeltaGestion.Objetos.DocumentoItem>();
			documento.Items.Add(documentoItem);

			documento.Ivas = new List<DeltaGestion.Objetos.IVA>();
			documento.Ivas.Add(iva);
			}catch(Exception){
				documento = null;
			}
			return documento;
		}
    }
}
