/*
 * Models general lookup records: localities inside provinces inside countries, VAT rates, document
 * taxes and sale terms. Each class with a key constructor sets the key and, only for a positive id
 * or a usable name, fills the instance through the matching TablasGeneralesNegocio.Obtener call.
 * IVA and DocumentoTributo derive display text from their own fields and make shallow copies with
 * their keys cleared. DocumentoTributo also keeps several enums that name the same stored tax type
 * numbers.
 */
using DeltaGestion.Negocio;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DeltaGestion.Objetos
{
    /// <summary>
    /// A locality links to its Provincia object, which in turn links to its Pais.
    /// </summary>
    public class Localidad
    {
        public Localidad() { }

        /// <summary>
        /// Ids of 0 or below leave an empty locality with Id 0 and no lookup.
        /// </summary>
        public Localidad(int Id_localidad)
            : this()
        {
            if (Id_localidad > 0)
            {
                Id = Id_localidad;
                Localidad LocalidadCargar = TablasGeneralesNegocio.ObtenerLocalidad(this, TablasGeneralesNegocio.ObtenerLocalidadesPor.Id);
            }
        }

        public int Id { get; set; }

        public Provincia Provincia { get; set; }

        public string Cp { get; set; }

        public string Nombre { get; set; }
  
    }

    public class Provincia
    {
        public Provincia() { }

        public Provincia(short Id_provincia)
            : this()
        {
            if (Id_provincia > 0)
            {
                Id = Id_provincia;
                Provincia Datos = TablasGeneralesNegocio.ObtenerProvincia(this, TablasGeneralesNegocio.ObtenerProvinciasPor.Id);
            }
        }

        /// <summary>
        /// Only the name is kept unless cargaProvincia is true, in which case the province is
        /// looked up by name; a blank name sets nothing.
        /// </summary>
        public Provincia(string nombre_provincia, bool cargaProvincia = false)
            : this()
        {
            if (!string.IsNullOrWhiteSpace(nombre_provincia))
            {
                Nombre = nombre_provincia;
                if (cargaProvincia)
                {
                    Provincia Datos = TablasGeneralesNegocio.ObtenerProvincia(this, TablasGeneralesNegocio.ObtenerProvinciasPor.Nombre);
                }

            }
        }

        public short Id { get; set; }

        public string Codigo { get; set; }

        public string Jurisdiccion { get; set; }

        public string Nombre { get; set; }

        public Pais Pais { get; set; }

        public decimal Porcentaje_iibb { get; set; }
        public decimal Alicuota_p { get; set; }
        public decimal Alicuota_r { get; set; }
        public decimal Monto_minimo_p { get; set; }
        public decimal Monto_minimo_r { get; set; }

        public bool Es_agente { get; set; }

        public short Codigo_AFIP { get; set; }
    }

    public class Pais
    {
        public Pais() { }

        /// <summary>
        /// The id is an sbyte, so country ids go up to 127; non-positive ids skip the lookup.
        /// </summary>
        public Pais(sbyte id_pais)
            : this()
        {
            if (id_pais > 0)
            {
                Id = id_pais;
                Pais Datos = TablasGeneralesNegocio.ObtenerPais(this, TablasGeneralesNegocio.ObtenerPaisesPor.Id);
            }
        }

        public sbyte Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
    }

    public class IVA
    {
        /// <summary>General VAT rate (21 %).</summary>
        public const decimal IVA_TASA_GENERAL = 21m;
        /// <summary>Caption of the taxed amount.</summary>
        public const string Gravado = "Gravado";
        /// <summary>Sender name given to DocumentoNegocio.puedoDiscriminarIVA for a registered (RI) issuer.</summary>
        public const string EmisorResponsableInscripto = "Emisor responsable inscripto";
        /// <summary>Id of the exempt rate in ivas (the AFIP VAT code of "Exento"); the rates proper have higher ids.</summary>
        public const short EXENTO = 2;

        public IVA() { }

        /// <summary>
        /// A positive id loads the rate by Id through TablasGeneralesNegocio.ObtenerIVA; 0 or below
        /// leaves an unloaded rate.
        /// </summary>
        public IVA(short id)
            : this()
        {
            if (id > 0)
            {
                Id = id;
                IVA Datos = TablasGeneralesNegocio.ObtenerIVA(this, TablasGeneralesNegocio.ObtenerIVAPor.Id);
            }
        }

        public short Id { get; set; }
        public string Nombre { get; set; }
        public decimal Porcentaje { get; set; }
        public string Subtipo { get; set; }
        public string Identificacion_interna { get; set; }

        public decimal Base { get; set; }
        public decimal Valor { get; set; }
        public string Nombre_corto { get { return this.Porcentaje.ToStringNull(12, true, "%"); } }
        /// <summary>
        /// A non-blank Subtipo is appended between spaces: with Subtipo "B" the result is
        /// Nombre_corto, then " B", then a trailing space. Otherwise it returns Nombre_corto alone,
        /// the percentage text from ToStringNull.
        /// </summary>
        public string Nombre_corto_subtipo { get { if (!string.IsNullOrWhiteSpace(Subtipo)) return Nombre_corto + " " + Subtipo + " "; else return Nombre_corto; } }

        public short Orden { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field, then Id is set to 0 so the copy carries no table id;
        /// 0 is also the value the id constructor treats as not loaded.
        /// </summary>
        public IVA ShallowClone()
        {
            IVA IvaClon = (IVA)this.MemberwiseClone();
            IvaClon.Id = 0;
            return IvaClon;
        }

    }

    public class DocumentoTributo
    {
        public DocumentoTributo() { }

        /// <summary>
        /// Tipo_tributo holds these numbers as a short, and the name properties compare against
        /// them by cast.
        /// </summary>
        public enum TipoTributo
        {
            Seleccionar = 0,
            PercepcionIIBB = 1,
            RetencionIIBB = 2,
            ImpuestosInternos = 3,
            PercepcionIVA = 4,
            RetencionIVA = 5,
            PercepcionGanancias = 6,
            RetencionGanancias = 7,
            // Municipal perception: the stored value of tipo_tributo.percepcion_imp_munic.
            percepcion_imp_munic = 11
        }

        // Other names of the stored tax types; the values not in TipoTributo follow its numbering.
        public enum TiposTributo
        {
            /// <summary>
            /// Aliasing TipoTributo keeps the number identical in both enums. The other members
            /// fill 8 to 10, between RetencionGanancias (7) and percepcion_imp_munic (11).
            /// </summary>
            impuestos_internos = TipoTributo.ImpuestosInternos,
            bonificacion_sobre_total = 8, perc_tributos_provinciales = 9, imp_interno_u_otros_conceptos = 10
        }

        public enum tipo_tributo
        {
            /// <summary>
            /// These reuse TipoTributo values directly, so casting either enum to short gives the
            /// same Tipo_tributo.
            /// </summary>
            percepcion_iibb = TipoTributo.PercepcionIIBB, percepcion_iva = TipoTributo.PercepcionIVA,
            percepcion_imp_munic = 11
        }

        public int Id { get; set; }
        public int Id_documento { get; set; }
        public short Tipo_tributo { get; set; }
        public short Id_provincia { get; set; }
        public decimal Porcentaje { get; set; }
        public decimal Base { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Names only Seleccionar, the IIBB perception and retention, internal taxes, and the VAT
        /// and Ganancias perceptions. RetencionIVA, RetencionGanancias, 11 and any other value give
        /// an empty string.
        /// </summary>
        public string Nombre
        {
            get
            {
                string nombre = string.Empty;

                switch (Tipo_tributo)
                {
                    case (short)TipoTributo.Seleccionar:
                        nombre = "Seleccionar";
                        break;
                    case (short)TipoTributo.PercepcionIIBB:
                        nombre = "Percepción IIBB";
                        break;
                    case (short)TipoTributo.RetencionIIBB:
                        nombre = "Retención IIBB";
                        break;
                    case (short)TipoTributo.ImpuestosInternos:
                        nombre = "Impuestos internos";
                        break;
                    case (short)TipoTributo.PercepcionIVA:
                        nombre = "Percepción de IVA";
                        break;
                    case (short)TipoTributo.PercepcionGanancias:
                        nombre = "Percepción de Ganancias";
                        break;
                }
                return nombre;
            }
        }

        /// <summary>
        /// Only the three perceptions get a ticket label. The IIBB label adds its Porcentaje
        /// formatted by ToStringNull plus a % sign, and every other type yields an empty string.
        /// </summary>
        public string Nombre_ticket
        {
            get
            {
                string nombre = string.Empty;

                switch (Tipo_tributo)
                {
                    case (short)TipoTributo.PercepcionIIBB:
                        nombre = "Percep. IIBB " + Porcentaje.ToStringNull(2, false, null, false)+"%";
                        break;
                    case (short)TipoTributo.PercepcionIVA:
                        nombre = "Percep. IVA";
                        break;
                    case (short)TipoTributo.PercepcionGanancias:
                        nombre = "Percep. Ganancias";
                        break;
                }
                return nombre;
            }
        }

        public string Nombre_ticket_corto
        {
            get
            {
                string nombre = string.Empty;

                // Only IIBB perception has a short label; any other type returns an empty string.
                if (Tipo_tributo == (short)TipoTributo.PercepcionIIBB)
                    nombre = "PerIIBB " + Porcentaje.ToStringNull(2, false, null, false)+"%";

                return nombre;
            }
        }


        /// <summary>
        /// Id and Id_documento are cleared, so the copy keeps the tax type, province, rate, base
        /// and value but links to no tax row or document.
        /// </summary>
        public DocumentoTributo ShallowClone()
        {
            DocumentoTributo TributoClon = (DocumentoTributo)this.MemberwiseClone();
            TributoClon.Id = 0;
            TributoClon.Id_documento = 0;
            return TributoClon;
        }
        
    }

    public class CondicionVenta
    {
        /// <summary>Name of the cash sale term.</summary>
        public const string EFECTIVO = "Efectivo";

        public CondicionVenta() { }

        /// <summary>
        /// Builds an unsaved term from a name and a day count, with Id 0 and no lookup.
        /// </summary>
        public CondicionVenta(string nombre, short dias)
        {
            Nombre = nombre;
            Dias = dias;
        }

        /// <summary>
        /// A positive id fills the term by Id through ObtenerCondicion; any other id leaves Id 0.
        /// </summary>
        public CondicionVenta(short id)
            : this()
        {
            if (id > 0)
            {
                Id = id;
                CondicionVenta Datos = TablasGeneralesNegocio.ObtenerCondicion(this, TablasGeneralesNegocio.ObtenerCondicionesPor.Id);
            }
        }

        public short Id { get; set; }
        public string Nombre { get; set; }
        public short Dias { get; set; }
        public bool Recibo_automatico { get; set; }
        public short Id_relacion_cuenta_medio_pago { get; set; }
    }
}
