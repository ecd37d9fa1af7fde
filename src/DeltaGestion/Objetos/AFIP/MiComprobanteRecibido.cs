/*
 * Converts a purchase Documento into a flat record in which every field is a string ready for
 * export. Dates use yyyyMMdd and amounts use two decimals in the configured culture. The
 * constructor that takes a Documento fills itself through Documento2ComprobanteRecibido, which can
 * also build and return a new instance. The issuer's document type and number come from the
 * entity's CUIT, with the document's stored CUIT as fallback. VAT and net amounts are filled per
 * rate from docu.Ivas, and the taxed net total is filled only for letter "A" documents.
 */
using System;
using System.Globalization;
using DeltaGestion.Negocio;
using AFIP = DeltaGestion.Objetos;

namespace DeltaGestion.Objetos.AFIP
{
  public class MiComprobanteRecibido
  {
    public MiComprobanteRecibido() { }

    public MiComprobanteRecibido(Documento docu): this()
    {
      // Passes this so the fields are written onto the object being constructed; the returned
      // reference is the same object and is not needed.
      Documento2ComprobanteRecibido(docu, this);
    }

    public string Fecha                      { get; set; }
    public string Tipo                       { get; set; }
    public string Punto_de_Venta             { get; set; }
    public string Numero_Desde               { get; set; }
    public string Numero_Hasta               { get; set; }
    public string Cod_Autorizacion           { get; set; }
    public string Tipo_Doc_Emisor            { get; set; }
    public string Nro_Doc_Emisor             { get; set; }
    public string Denominacion_Emisor        { get; set; }
    public string Tipo_Doc_Receptor          { get; set; }
    public string Nro_Doc_Receptor           { get; set; }
    public string Tipo_Cambio                { get; set; }
    public string Moneda                     { get; set; }
    public string IVA_0                      { get; set; }
    public string Imp_Neto_Gravado_IVA_0     { get; set; }
    public string IVA_2_5                    { get; set; }
    public string Imp_Neto_Gravado_IVA_2_5   { get; set; }
    public string IVA_5                      { get; set; }
    public string Imp_Neto_Gravado_IVA_5     { get; set; }
    public string IVA_10_5                   { get; set; }
    public string Imp_Neto_Gravado_IVA_10_5  { get; set; }
    public string IVA_21                     { get; set; }
    public string Imp_Neto_Gravado_IVA_21    { get; set; }
    public string IVA_27                     { get; set; }
    public string Imp_Neto_Gravado_IVA_27    { get; set; }
    public string Imp_Neto_Gravado           { get; set; }
    public string Imp_Neto_No_Gravado        { get; set; }
    public string Imp_Op_Exentas             { get; set; }
    public string Otros_Tributos             { get; set; }
    public string IVA                        { get; set; }
    public string Imp_Total                  { get; set; }

    /// <summary>
    /// With a null comprobante_recibido a new instance is created and returned; otherwise the given
    /// one is overwritten and returned. docu, docu.Punto_venta and docu.Letra are dereferenced
    /// without checks, so each must be non-null.
    /// </summary>
    public MiComprobanteRecibido Documento2ComprobanteRecibido(Documento docu, MiComprobanteRecibido comprobante_recibido = null)
    {
      if (comprobante_recibido == null)
      {
        comprobante_recibido = new MiComprobanteRecibido();
      }

      comprobante_recibido.Fecha                      = docu.Fecha.ToString("yyyyMMdd");
      comprobante_recibido.Tipo                       = docu.Codigo_Comprobante_AFIP.ToString();
      comprobante_recibido.Punto_de_Venta             = docu.Punto_venta_numero.ToString();
      comprobante_recibido.Numero_Desde               = docu.Impreso.ToString();
      // Desde and Hasta are always equal, so each record covers exactly one document number.
      comprobante_recibido.Numero_Hasta               = comprobante_recibido.Numero_Desde;
      comprobante_recibido.Cod_Autorizacion           = "0"; // En caso de que la compra sea en negro.

      // The CAE replaces the default "0" only when the point of sale emits electronically and the
      // CAE is positive; in every other case "0" stays.
      if (docu.Punto_venta.Tipo_emision == (int)PuntoVenta.TipoEmision.Electronica)
      {
        if (docu.Cae > 0)
        {
          comprobante_recibido.Cod_Autorizacion = docu.Cae.ToString();
        }
      }

      // Prefers the entity's CUIT and falls back to the CUIT copied onto the document. That CUIT
      // decides the issuer document type, and the number when the document has no CUIT.
      long cuit = 0;
      if (docu.Entidad != null)
      {
        if (docu.Entidad.Cuit > 0)
        {
          cuit = docu.Entidad.Cuit;
        }
      }
      if (cuit == 0)
      {
        if (docu.Entidad_cuit > 0)
        {
          cuit = docu.Entidad_cuit;
        }
      }
      // Example: a Monotributo entity with Cuit 0 and Entidad_cuit 0 gets "96" and number "0". The
      // same entity with either CUIT above zero gets "99". A null entity or any other registration
      // gets "80".
      if (docu.Entidad != null && (docu.Entidad.Tipo_inscripcion == (byte)eTipoContribuyente.Monotributo || docu.Entidad.Tipo_inscripcion == (byte)eTipoContribuyente.MonotributoAdherente))
      {
        if (cuit > 0)
        {
          comprobante_recibido.Tipo_Doc_Emisor = "99";
        }
        else
        {
          comprobante_recibido.Tipo_Doc_Emisor = "96";
        }
      }
      else
      {
        comprobante_recibido.Tipo_Doc_Emisor = "80";
      }
      // The number comes from Entidad_cuit, else from the resolved cuit above, and is "0" when
      // none is known.
      if (cuit > 0)
      {
        // Example: Entidad.Cuit = 5 and Entidad_cuit = 7 give cuit = 5 above, but the number
        // written here is "7".
        comprobante_recibido.Nro_Doc_Emisor = (docu.Entidad_cuit > 0 ? docu.Entidad_cuit : cuit).ToString();
      }
      else
      {
        comprobante_recibido.Nro_Doc_Emisor = "0";
      }
      // The name comes from the name stored on the document, not from the entity, and is passed to
      // FormatearRSocial with a length argument of 30.
      comprobante_recibido.Denominacion_Emisor = Utils.FormatearRSocial(docu.Entidad_rsocial, "", 30);

      comprobante_recibido.Tipo_Doc_Receptor = "80"; // por ahora es siempre CUIT
      // The receiver is always the CUIT from the configuration, with exchange rate "1" and
      // currency "PES" on every record.
      comprobante_recibido.Nro_Doc_Receptor = Configuracion.Parametros.Cuit.ToString();
      comprobante_recibido.Tipo_Cambio = "1";
      comprobante_recibido.Moneda = "PES";

      var importe_gravado_neto = DocumentoNegocio.ObtenerGravadoNeto(docu);
      var importe_no_gravado_neto = DocumentoNegocio.CalcularNoGravadoNeto(docu);
      var importe_iva = docu.Iva;
      var importe_total = docu.Total;

      // Every per-rate pair is reset to empty before the loop. Rates missing from docu.Ivas
      // therefore stay blank, and a reused instance keeps no values from an earlier document.
      comprobante_recibido.IVA_0 = "";
      comprobante_recibido.Imp_Neto_Gravado_IVA_0 = "";

      comprobante_recibido.IVA_2_5 = "";
      comprobante_recibido.Imp_Neto_Gravado_IVA_2_5 = "";

      comprobante_recibido.IVA_5 = "";
      comprobante_recibido.Imp_Neto_Gravado_IVA_5 = "";

      comprobante_recibido.IVA_10_5 = "";
      comprobante_recibido.Imp_Neto_Gravado_IVA_10_5 = "";

      comprobante_recibido.IVA_21 = "";
      comprobante_recibido.Imp_Neto_Gravado_IVA_21 = "";

      comprobante_recibido.IVA_27 = "";
      comprobante_recibido.Imp_Neto_Gravado_IVA_27 = "";

      if (docu.Ivas != null)
      {
        if (docu.Ivas.Count > 0)
        {
          // Rates are matched by exact decimal equality. An entry whose rate is not one of the six
          // listed is skipped here. If two entries share a rate, the later one overwrites the
          // earlier.
          foreach (IVA iva in docu.Ivas)
          {
            if (iva.Porcentaje == 0)
            {
              comprobante_recibido.IVA_0 = FormatearValor(iva.Valor);
              comprobante_recibido.Imp_Neto_Gravado_IVA_0 = FormatearValor(iva.Base);
            }
            else if (iva.Porcentaje == 2.5m)
            {
              comprobante_recibido.IVA_2_5 = FormatearValor(iva.Valor);
              comprobante_recibido.Imp_Neto_Gravado_IVA_2_5 = FormatearValor(iva.Base);
            }
            else if (iva.Porcentaje == 5.0m)
            {
              comprobante_recibido.IVA_5 = FormatearValor(iva.Valor);
              comprobante_recibido.Imp_Neto_Gravado_IVA_5 = FormatearValor(iva.Base);
            }
            else if (iva.Porcentaje == 10.5m)
            {
              comprobante_recibido.IVA_10_5 = FormatearValor(iva.Valor);
              comprobante_recibido.Imp_Neto_Gravado_IVA_10_5 = FormatearValor(iva.Base);
            }
            else if (iva.Porcentaje == 21.0m)
            {
              comprobante_recibido.IVA_21 = FormatearValor(iva.Valor);
              comprobante_recibido.Imp_Neto_Gravado_IVA_21 = FormatearValor(iva.Base);
            }
            else if (iva.Porcentaje == 27.0m)
            {
              comprobante_recibido.IVA_27 = FormatearValor(iva.Valor);
              comprobante_recibido.Imp_Neto_Gravado_IVA_27 = FormatearValor(iva.Base);
            }
          }
        }
      }

      // Sums the base of every Ivas entry, including 0% entries and rates the loop above skips.
      // Example: bases 100 at 21% and 50 at 10.5% give 150, written as "150.00" in the configured
      // culture's separator.
      decimal importe_grav_u_op_exentas_sincargos_neto = 0;
      if (docu.Letra.Equals("A")) //mostrar en comprobantes A.
      {
        if (docu.Ivas != null)
        {
          foreach (var iva in docu.Ivas)
          {
            importe_grav_u_op_exentas_sincargos_neto += iva.Base;
          }
        }
      }

      if (docu.Letra.Equals("A")) //mostrar en comprobantes A.
      {
        // A sum of zero or less is written as the literal "0", not through FormatearValor. Non-"A"
        // letters also get "0".
        if (importe_grav_u_op_exentas_sincargos_neto > 0)
        {
          comprobante_recibido.Imp_Neto_Gravado = FormatearValor(importe_grav_u_op_exentas_sincargos_neto);
        }
        else
        {
          comprobante_recibido.Imp_Neto_Gravado = "0";
        }
      }
      else
      {
        comprobante_recibido.Imp_Neto_Gravado = "0";
      }

      comprobante_recibido.Imp_Neto_No_Gravado = FormatearValor(importe_no_gravado_neto);
      comprobante_recibido.Imp_Op_Exentas = "0";
      // Perceptions and internal taxes are added into the single Otros_Tributos amount.
      // Imp_Op_Exentas is always "0".
      comprobante_recibido.Otros_Tributos = FormatearValor(docu.Percepciones + docu.Impuestos_internos);
      comprobante_recibido.IVA = FormatearValor(importe_iva);
      comprobante_recibido.Imp_Total = FormatearValor(importe_total);

      return comprobante_recibido;
    }
    /// <summary>
    /// Builds a new CultureInfo from the configured name on each call and formats with exactly two
    /// decimals, so the culture supplies the decimal separator.
    /// </summary>
    private string FormatearValor(decimal valor)
    {
      return valor.ToString("0.00", new CultureInfo(Configuracion.cCultureInfo_ES_AR));
    }
  
    // Registration of the issuer (Tipo_inscripcion); the adherent Monotributo is kept under
    // the same value (Constantes.CondicionFiscal_MonotributistaSocial).
    private enum eTipoContribuyente : byte
    {
      Monotributo = (byte)Configuracion._InscripcionTributariaID_AR.Responsable_Monotributo,
      MonotributoAdherente = (byte)Configuracion._InscripcionTributariaID_AR.Responsable_Monotributo
    }
  }
}
