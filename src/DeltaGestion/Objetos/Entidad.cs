/*
 * Represents a customer or other trading party with its identity, tax registration, address,
 * contact and commercial data, plus two derived withholding flags. Every constructor runs the
 * parameterless one first, which fills the defaults. The others set a key (code, CUIT or id) and
 * hand the object to EntidadNegocio.CargarEntidades to fill the rest. Assigning Tipo_inscripcion
 * always recomputes Iva_discriminado through SetearDiscriminacionIVA, so the VAT flag follows the
 * registration type. The RetenerGanancias and PercibirIVA properties are computed from the
 * exclusion flags, their end dates and the current date each time they are read.
 */
using DeltaGestion.Negocio;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DeltaGestion.Objetos
{
    public class Entidad : IEntidad
    {
        /// <summary>Customer id of unregistered buyers (final consumer).</summary>
        public const int IdConsumidorFinal = 0;
        // Load flags of the id constructor (Carga*) passed as "do not load".
        public const bool NO_CARGAR_CONDICION_VENTA = false, NO_CARGAR_CONTACTOS = false, NO_CARGAR_DIRECCION_ENTREGA = false,
            NO_CARGAR_PORCENTAJE_DESCUENTO = false, NO_CARGAR_TRANSPORTE = false;

        public Entidad()
        {
            // Assigning the default registration type here goes through the setter, so
            // Iva_discriminado is already set when construction finishes.
            if (this.Tipo_inscripcion == CONSTANTE.CeroSByte)
            {
                this.Tipo_inscripcion = (sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final;
            }
            if (this.Fecha_ingreso == DateTime.MinValue)
            {
                this.Fecha_ingreso = Configuracion.FechaActual;
            }
            if(Emails == null)
            {
                Emails = new BindingList<EntidadEmail>();
            }
        }
        
        /// <summary>
        /// A null or empty code skips the load. Otherwise the entity is loaded by code with phones,
        /// province, country, sale terms, price list and representative all left unloaded.
        /// </summary>
        public Entidad(string codigo)
            : this()
        {
            if (!string.IsNullOrEmpty(codigo))
            {
                this.Codigo = codigo;
                bool CargaTelefonos = false;
                bool CargaProvincia = false;
                bool CargaPais = false;
                bool CargaCondicionVenta = false;
                bool CargaListaPrecio = false;
                bool CargaRepresentante = false;
                EntidadNegocio.Cargar carga = EntidadNegocio.Cargar.PorCodigo;
                EntidadNegocio.CargarEntidades(this, carga, CargaTelefonos, CargaProvincia, CargaPais,
                    CargaCondicionVenta, CargaListaPrecio, CargaRepresentante);
            }
        }
        public Entidad(long cuit,
                        bool CargaTelefonos = true,
                        bool CargaProvincia = true,
                        bool CargaPais = true,
                        bool CargaCondicionVenta = true,
                        bool CargaListaPrecio = true)
            : this()
        {
            // A CUIT not above CONSTANTE.CeroLong skips the load and leaves only the defaults.
            if (cuit > CONSTANTE.CeroLong)
            {
                this.Cuit = cuit;
                bool CargaRepresentante = false;
                EntidadNegocio.Cargar carga = EntidadNegocio.Cargar.PorCuit;
                EntidadNegocio.CargarEntidades(this, carga, CargaTelefonos, CargaProvincia, CargaPais,
                    CargaCondicionVenta, CargaListaPrecio, CargaRepresentante);
            }
        }
        public Entidad(int id,
                        bool CargaTelefonos = true,
                        bool CargaProvincia = true,
                        bool CargaPais = true,
                        bool CargaCondicionVenta = true,
                        bool CargaListaPrecio = true)
            : this()
        {
            // Unlike the code and CUIT constructors, this one has no guard, so any id, including
            // IdConsumidorFinal, is passed to CargarEntidades.
            Id = id;
            bool CargaRepresentante = false;
            EntidadNegocio.Cargar carga = EntidadNegocio.Cargar.PorId;
            EntidadNegocio.CargarEntidades(this, carga, CargaTelefonos, CargaProvincia, CargaPais,
                CargaCondicionVenta, CargaListaPrecio, CargaRepresentante);
        }
        public int Id { get; set; }
        public string Codigo { get; set; }
        public long Cuit { get; set; }

        private sbyte _tipo_inscripcion { get; set; }
        public sbyte Tipo_inscripcion
        {
            get
            {
                return _tipo_inscripcion;
            }
            set
            {
                // The backing field must be set before the recompute, because
                // SetearDiscriminacionIVA reads Tipo_inscripcion.
                _tipo_inscripcion = value;
                // Runs with the default arguments (taxes included, not a purchase). Any result
                // from an earlier call with other arguments is overwritten each time the type is
                // assigned.
                SetearDiscriminacionIVA();
            }
        }
        /// <summary>
        /// Establece la discriminación de IVA en función del tipo de inscripción
        /// </summary>
        public void SetearDiscriminacionIVA(bool documento_incluye_impuestos = true, bool documento_es_compra = false)
        {
            Configuracion.GrabarLogFacturador("SetearDiscriminacionIVA: " + CONSTANTE.ComenzarEjecucion);
            // Responsable inscripto always discriminates VAT. Consumidor final discriminates it
            // only when the Rg_5003 parameter is on and the document is not a purchase. Every
            // other type does not.
            switch (this.Tipo_inscripcion)
            {
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto:
                    this.Iva_discriminado = true;
                    break;
                case (sbyte)Configuracion._InscripcionTributariaID_AR.Consumidor_Final:
                    if (Configuracion.Parametros.Rg_5003 && !documento_es_compra)
                    {
                        this.Iva_discriminado = true;
                    }
                    else
                    {
                        this.Iva_discriminado = false;
                    }
                    break;
                default:
                    this.Iva_discriminado = false;
                    break;
            }
            Configuracion.GrabarLogFacturador("SetearDiscriminacionIVA >> Para TipoInscrip:" + Configuracion.InscripcionTributaria_AR[this.Tipo_inscripcion] + CONSTANTE.DatoSeparadorComa + "iva_discriminado:" + this.Iva_discriminado.ToString());
            // This override is applied after the log line, so the log shows the value before a
            // document without taxes forces it to false.
            if (!documento_incluye_impuestos)
            {
                this.Iva_discriminado = false;
            }
        }

        /// <summary>
        /// Set by SetearDiscriminacionIVA. A value assigned directly is replaced on the next
        /// Tipo_inscripcion assignment.
        /// </summary>
        public bool Iva_discriminado { get; set; }
        public string Rsocial { get; set; }
        public string Fantasia { get; set; }
        /// <summary>
        /// Traced results: with only Fantasia "A" the result is "A//". With only Rsocial "B" it is
        /// "/B/". With both it is "AB", with no separator. With neither it is "//".
        /// </summary>
        public string Fantasia_social
        {
            get
            {
                const string separador = "/";
                bool incluir_separador = true;
                string resultado = string.Empty;
                if (!string.IsNullOrEmpty(this.Fantasia))
                {
                    resultado = resultado + this.Fantasia;
                }
                if (!string.IsNullOrEmpty(this.Fantasia) && !string.IsNullOrEmpty(this.Rsocial))
                {
                    incluir_separador = false;
                }
                if (incluir_separador)
                {
                    resultado = resultado + separador;
                }
                if (!string.IsNullOrEmpty(this.Rsocial))
                {
                    resultado = resultado + this.Rsocial;
                }
                if (incluir_separador)
                {
                    resultado = resultado + separador;
                }
                return resultado;
            }
        }

        public string Domicilio { get; set; }
        public string Cod_post { get; set; }
        public string Localidad { get; set; }
        public string Zona { get; set; }
        public Provincia Provincia { get; set; }
        public Pais Pais { get; set; }
        /// <summary>
        /// Unlike Emails, the constructors do not create this list, so it stays null unless loading
        /// or a caller sets it.
        /// </summary>
        public List<EntidadTelefono> Telefonos { get; set; }

        public BindingList<EntidadEmail> Emails { get; set; }

        public string Email { get; set; }
        public DateTime Fecha_ingreso { get; set; }

        public Representante Representante { get; set; }

        public CondicionVenta Condicion_venta { get; set; }
        public ListaPrecio Lista_precio { get; set; }

        public decimal Descuento
        {
            get;
            set;
        }

        public decimal Saldo { get; set; }

        public bool Facturacion_recurrentes_automatica { get; set; }

        public decimal Uif_ingresos_declarados { get; set; }

        public string Uif_datos { get; set; }

        public bool Uif_datos_recolectados { get; set; }

        public bool Activo { get; set; }
        public string Observaciones { get; set; }
        public bool Excluir_listado_deuda_pendiente { get; set; }

        public decimal Factor_cambio { get; set; }

        public bool ExclusionRetGanancias { get; set; }
        public DateTime ExclusionRetGanancias_Hasta { get; set; }

        public bool ExclusionPercepIVA { get; set; }

        public DateTime ExclusionPercepIVA_Hasta { get; set; }

        #region api

        public bool SincAPI { get; set; }
        public DateTime Ultima_sinc_API { get; set; }

        #endregion

        #region para el intercambio de documentos
        /// <summary>
        /// Se calcula a demanda en función del atributo interno y la vigencia de la exclusiión en caso de estar establecida
        /// </summary>
        public bool RetenerGanancias
        {
            get
            {
                // With no exclusion, gains withholding always applies.
                if (!this.ExclusionRetGanancias)
                {
                    return true;
                }
                else if (this.ExclusionRetGanancias_Hasta < Configuracion.FechaActual)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Se calcula a demanda en función del atributo interno y la vigencia de la exclusiión en caso de estar establecida
        /// </summary>
        public bool PercibirIVA
        {
            get
            {
                // The company-wide switch comes first: when it is off, no entity is charged the
                // VAT perception, whatever its type or exclusion.
                if (!Configuracion.Parametros.Percibe_iva)
                {
                    return false;
                }
                // Only Responsable inscripto entities can be charged the VAT perception. After
                // that, the exclusion and its end date are checked the same way as for
                // RetenerGanancias.
                if (Tipo_inscripcion == (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto)
                {
                    if (!ExclusionPercepIVA)
                    {
                        return true;
                    }
                    else if (ExclusionPercepIVA_Hasta < Configuracion.FechaActual)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }
        #endregion
    }
}
