/*
 * Holds one payment line of a document: the payment method, amount, account and instrument data,
 * and a map from document id to amount applied. The id constructor fills the object through
 * DocumentoNegocio. The imputation map is kept as JSON text, and both Setear overloads store that
 * text first and then rebuild the dictionary by parsing it, so the two stay in step only through
 * those methods.
 */
using DeltaGestion.Negocio;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DeltaGestion.Objetos
{
    public class DocumentoPago
    {

        public DocumentoPago() { }
        public DocumentoPago(int id) : this()
        {
            // Ids not above CONSTANTE.CeroInt skip the load and leave every property at its
            // default.
            if (id > CONSTANTE.CeroInt)
            {
                Id = id;
                DocumentoNegocio.CargarPago carga = DocumentoNegocio.CargarPago.PorIdPAgo;
                DocumentoNegocio.CargarDocumentoPago(this, carga);
            }
        }
        public DocumentoPago(MedioPago medio_pago, decimal monto) : this()
        {
            this.Mediopago = medio_pago;
            this.Monto = monto;
        }
        public int Id { get; set; }
        public int Id_documento { get; set; }
        
        public MedioPago Mediopago { get; set; }
        /// <summary>
        /// Never null: it is empty when there is no payment method or the method has no name.
        /// </summary>
        public string Mediopago_nombre
        {
            get
            {
                if (Mediopago != null)
                {
                    if (!string.IsNullOrEmpty(Mediopago.Nombre))
                    {
                        return Mediopago.Nombre;
                    }
                }
                return string.Empty;
            }
        }
        public Cuenta Cuenta { get; set; }
        public string Detalles { get; set; }
        public decimal Monto { get; set; }

        public string Entidad { get; set; }
        public string Rsocial { get; set; }
        public string Numero { get; set; }
        public DateTime Emision { get; set; }
        public DateTime Vencimiento { get; set; }
        public decimal Pendiente { get; set; }
        public bool Emision_local { get; set; }
        private string _documentos_imputados_json { get; set; }

        /// <summary>
        /// Read-only. A null backing value is turned into an empty string on first read, and it
        /// changes only through Setear_Documentos_imputados.
        /// </summary>
        public string Documentos_imputados_json
        {
            get
            {
                if (_documentos_imputados_json == null)
                {
                    _documentos_imputados_json = string.Empty;
                }
                return _documentos_imputados_json;
            }
        }
        private Dictionary<int,decimal> _documentos_imputados { get; set; }
        /// <summary>
        /// Created empty on first read. Edits made through the returned dictionary do not update
        /// Documentos_imputados_json.
        /// </summary>
        public Dictionary<int, decimal> Documentos_imputados
        {
            get
            {
                if (_documentos_imputados == null)
                {
                    _documentos_imputados = new Dictionary<int, decimal>();
                }
                return _documentos_imputados;
            }
        }
        public void Setear_Documentos_imputados(string documento_imputacion)
        {
            _documentos_imputados_json = documento_imputacion;
            LeerDocumentosImputados();
        }
        /// <summary>
        /// A serialization exception is swallowed, which leaves the previous JSON in place, and the
        /// dictionary is then rebuilt from that JSON rather than from the argument. For example,
        /// {5: 100.50} is stored as {"5":100.50}.
        /// </summary>
        public void Setear_Documentos_imputados(Dictionary<int, decimal> documento_imputacion)
        {
            try
            {
                _documentos_imputados_json = JsonConvert.SerializeObject(documento_imputacion);
            }
            catch
            {
            }
            LeerDocumentosImputados();
        }

        /// <summary>
        /// Null or empty text, or text that fails to parse, gives an empty dictionary. The parsed
        /// map replaces the old one completely instead of being merged into it.
        /// </summary>
        private void LeerDocumentosImputados()
        {
            Dictionary<int, decimal> documentos_imputados = new Dictionary<int, decimal>();
            if (!string.IsNullOrEmpty(_documentos_imputados_json))
            {
                try
                {
                    documentos_imputados = JsonConvert.DeserializeObject<Dictionary<int, decimal>>(_documentos_imputados_json);
                }
                catch { }
            }
            _documentos_imputados = documentos_imputados;
        }

        /// <summary>
        /// MemberwiseClone copies references, so the copy shares Mediopago, Cuenta and the
        /// imputation dictionary with the original. Only Id and Id_documento are reset to 0.
        /// </summary>
        public DocumentoPago ShallowClone()
        {
            DocumentoPago doc = (DocumentoPago)this.MemberwiseClone();
            doc.Id = 0;
            doc.Id_documento = 0;
            return doc;
        }

    }
}
