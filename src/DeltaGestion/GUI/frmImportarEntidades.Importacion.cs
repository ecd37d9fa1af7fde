/*
 * Imports entity records from the first sheet of the spreadsheet at ruta_excel. Each row either
 * creates a new entity or updates one found by cuit or by code. Cells are read through the form's
 * column-mapping combo boxes and checked against the form's lookup dictionaries and representative
 * records; values that don't match fall back to the default combo boxes. Problems and notices are
 * gathered into one text that is shown after the loop, followed by a summary of created, updated
 * and skipped rows. A nonzero initial balance is booked as a debit or credit note, but only for an
 * entity with no account movements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using DeltaGestion.Objetos;
using DeltaGestion.Negocio;
using ExcelDataReader;


namespace DeltaGestion.GUI
{
    public partial class frmImportarEntidades : FormEx
    {
        #region "Metodos"

        /// <summary>
        /// Runs the whole import in one pass and reports through message boxes. Every branch,
        /// including the exception handler, calls lanzarTareaFinalizada before showing its final
        /// message. The UI reset at the end is marshalled through Invoke, so the method is built to
        /// run off the UI thread. Rows are saved one at a time, so an exception stops the import
        /// part way and leaves the rows already saved in the database.
        /// </summary>
        private void Importar()
        {
            // Three row counters feed the closing summary. Rows skipped by the first-row setting
            // are counted in none of them. Neither are rows left out because
            // ImportadorEntidadesNoInsertar is set, since those rows leave the loop with continue.
            decimal cantFilasAlta = 0, cantFilasOmitidas = 0, cantFilasActualiz = 0;

            try
            {
                var telefono = string.Empty;

                var informarExistentes = false;

                // Existing entities are reported one by one only if the table already held at
                // least one entity before the import started. On a first import into an empty
                // table, updated rows are counted but not listed.
                if (EntidadNegocio.ContarEntidades() < 1)
                    informarExistentes = false;
                else
                    informarExistentes = true;

                // The file is opened read-only with FileShare.Read, so other programs can still
                // read it while the import runs. Only Tables[0] of the resulting DataSet is used,
                // and any other sheets are ignored.
                using (var fileStream = File.Open(ruta_excel, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var reader = ExcelReaderFactory.CreateReader(fileStream))
                {
                    var dataset = reader.AsDataSet();

                    if (dataset.Tables != null)
                    {
                        if (dataset.Tables.Count > 0)
                        {
                            decimal progreso, progresoFilas;
                            // The total used in the progress message counts every row of the
                            // sheet, including the ones that come before the chosen first row.
                            progreso = dataset.Tables[0].Rows.Count;

                            // The row index starts at -1 so that the first increment makes it 0.
                            // The index is therefore zero-based, both in the progress text and in
                            // the first-row comparison.
                            progresoFilas = -1;
                            var errores = string.Empty;

                            System.Collections.IEnumerator rowEnumerator = dataset.Tables[0].Rows.GetEnumerator();
                            while (rowEnumerator.MoveNext())
                            {
                                var fila_a_crear = (DataRow)rowEnumerator.Current;

                                progresoFilas = progresoFilas + 1;
                                EmitirEstado(string.Concat(Textos.Cadena[295726], progresoFilas.ToString(), Textos.Cadena[78813], progreso.ToString()));

                                // Skips rows before the chosen start. For example, with
                                // cmbFilaPrimerItem.SelectedIndex 2, rows 0 and 1 are passed over
                                // without being counted, and processing starts at row 2. A header
                                // row can be excluded this way.
                                if (progresoFilas < cmbFilaPrimerItem.SelectedIndex)
                                    continue;

                                var procesar = true;
                                var codigo = string.Empty;
                                var cuit = string.Empty;
                                var tipo_inscrip = string.Empty;
                                var rsocial = string.Empty;
                                var fantasia = string.Empty;
                                var cond_venta = string.Empty;
                                var domicilio = string.Empty;
                                var cod_post = string.Empty;
                                var localidad = string.Empty;
                                var zona = string.Empty;
                                var provincia = string.Empty;
                                var pais = string.Empty;
                                var email = string.Empty;
                                // telefono is declared outside the loop, so it is reset here to
                                // keep one row's number from carrying over into the next row.
                                telefono = string.Empty;
                                var contacto = string.Empty;
                                var representante = string.Empty;
                                var listaprecio = string.Empty;
                                var bonif = string.Empty;
                                var saldo_inicial = string.Empty;
                                var observaciones = string.Empty;

                                // A column is read only when its combo's SelectedIndex is below
                                // NoAplicaIndex; an index at or above it means the field is not
                                // mapped. Unmapped fields stay empty and count as blank in every
                                // later check.
                                if (cmbColCodigo.SelectedIndex < NoAplicaIndex)
                                    codigo = obtenerValorCeldaExcel(fila_a_crear, cmbColCodigo);

                                if (cmbColCUIT.SelectedIndex < NoAplicaIndex)
                                    cuit = obtenerValorCeldaExcel(fila_a_crear, cmbColCUIT);

                                //chau caracteres raros en el cuit
                                if (!String.IsNullOrEmpty(cuit))
                                    cuit = cuit.Replace(Textos.Cadena[22815], "");

                                // Lookup fields such as inscription type, sale condition,
                                // province, country and price list are upper-cased after reading.
                                // The dictionary keys they are matched against are therefore
                                // expected in upper case.
                                if (cmbColTipoInscripcion.SelectedIndex < NoAplicaIndex)
                                    tipo_inscrip = obtenerValorCeldaExcel(fila_a_crear, cmbColTipoInscripcion).ToUpper();

                                if (cmbColRSocial.SelectedIndex < NoAplicaIndex)
                                    rsocial = obtenerValorCeldaExcel(fila_a_crear, cmbColRSocial);

                                if (cmbColFantasia.SelectedIndex < NoAplicaIndex)
                                    fantasia = obtenerValorCeldaExcel(fila_a_crear, cmbColFantasia);

                                if (cmbColCondicionVenta.SelectedIndex < NoAplicaIndex)
                                    cond_venta = obtenerValorCeldaExcel(fila_a_crear, cmbColCondicionVenta).ToUpper();

                                if (cmbColDireccion.SelectedIndex < NoAplicaIndex)
                                    domicilio = obtenerValorCeldaExcel(fila_a_crear, cmbColDireccion);

                                if (cmbColCodPostal.SelectedIndex < NoAplicaIndex)
                                    cod_post = obtenerValorCeldaExcel(fila_a_crear, cmbColCodPostal);

                                if (cmbColLocalidad.SelectedIndex < NoAplicaIndex)
                                    localidad = obtenerValorCeldaExcel(fila_a_crear, cmbColLocalidad);

                                if (cmbColZona.SelectedIndex < NoAplicaIndex)
                                    zona = obtenerValorCeldaExcel(fila_a_crear, cmbColZona);

                                if (cmbColProvincia.SelectedIndex < NoAplicaIndex)
                                    provincia = obtenerValorCeldaExcel(fila_a_crear, cmbColProvincia).ToUpper();

                                if (cmbColPais.SelectedIndex < NoAplicaIndex)
                                    pais = obtenerValorCeldaExcel(fila_a_crear, cmbColPais).ToUpper();

                                if (cmbColEmail.SelectedIndex < NoAplicaIndex)
                                    email = obtenerValorCeldaExcel(fila_a_crear, cmbColEmail);

                                if (cmbColTelefono.SelectedIndex < NoAplicaIndex)
                                    telefono = obtenerValorCeldaExcel(fila_a_crear, cmbColTelefono);

                                if (cmbColContacto.SelectedIndex < NoAplicaIndex)
                                    contacto = obtenerValorCeldaExcel(fila_a_crear, cmbColContacto);

                                if (cmbColRepresentante.SelectedIndex < NoAplicaIndex)
                                    representante = obtenerValorCeldaExcel(fila_a_crear, cmbColRepresentante);

                                if (cmbColListaPrecio.SelectedIndex < NoAplicaIndex)
                                    listaprecio = obtenerValorCeldaExcel(fila_a_crear, cmbColListaPrecio).ToUpper();

                                if (cmbColBonificacion.SelectedIndex < NoAplicaIndex)
                                    bonif = obtenerValorCeldaExcel(fila_a_crear, cmbColBonificacion);

                                if (cmbColSaldoInicial.SelectedIndex < NoAplicaIndex)
                                    saldo_inicial = obtenerValorCeldaExcel(fila_a_crear, cmbColSaldoInicial);

                                if (cmbColObservaciones.SelectedIndex < NoAplicaIndex)
                                    observaciones = obtenerValorCeldaExcel(fila_a_crear, cmbColObservaciones);

                                // A row is imported only if at least one of code, cuit, business
                                // name or trade name has a value. Otherwise it is counted as
                                // skipped, and no validation, lookup or save runs for it.
                                if (procesar)
                                    if (String.IsNullOrEmpty(codigo) && String.IsNullOrEmpty(cuit) && String.IsNullOrEmpty(rsocial) && String.IsNullOrEmpty(fantasia))
                                        procesar = false;

                                // fila is the label used in this row's messages. It is the cuit if
                                // present, else the business name, else the trade name. A row that
                                // has only a code gets an empty label.
                                var fila = "";
                                if (procesar)
                                {
                                    if (!String.IsNullOrEmpty(cuit))
                                        fila = cuit;
                                    if (String.IsNullOrEmpty(fila))
                                        if (!String.IsNullOrEmpty(rsocial))
                                            fila = rsocial;
                                    if (String.IsNullOrEmpty(fila))
                                        if (!String.IsNullOrEmpty(fantasia))
                                            fila = fantasia;

                                    // An inscription type that doesn't match any key gets a second
                                    // chance. If a positive numeric cuit is present and internet
                                    // is available, the padron service is queried. A returned Cuit
                                    // above 0 whose Tipo_inscripcion is a known configured value
                                    // is mapped back to the first dictionary key with that value,
                                    // and that key replaces the sheet text. In that case no error
                                    // is written.
                                    if (!String.IsNullOrEmpty(tipo_inscrip))
                                        if (!Inscripciones_asociadas.ContainsKey(tipo_inscrip))
                                        {
                                            var posibleTipoInsc = true;
                                            if (!String.IsNullOrEmpty(cuit) && Configuracion.tengoInternet)
                                            {
                                                long cuitNum = 0;
                                                if (long.TryParse(cuit, out cuitNum) && cuitNum > 0)
                                                {
                                                    var contribuyente = new Objetos.PribeTiaAPIv1.APIContribuyentePadron();

                                                    EmitirEstado(string.Concat(Textos.Cadena[307268], cuit, Textos.Cadena[307303]));
                                                    contribuyente = Objetos.PribeTiaAPIv1.ObtenerContribuyente(cuitNum);

                                                    if (contribuyente.Cuit > 0)
                                                    {
                                                        if (Configuracion.InscripcionTributaria_AR.ContainsKey(contribuyente.Tipo_inscripcion))
                                                        {
                                                            // FirstOrDefault on a sequence of KeyValuePair
                                                            // returns a default pair with a null Key when
                                                            // nothing matches. The IsNullOrEmpty check below
                                                            // relies on that.
                                                            KeyValuePair<string, sbyte> inscrip = Inscripciones_asociadas.Where(x => x.Value == contribuyente.Tipo_inscripcion).FirstOrDefault();
                                                            try
                                                            {
                                                                if (!String.IsNullOrEmpty(inscrip.Key))
                                                                {
                                                                    if (Inscripciones_asociadas.ContainsKey(inscrip.Key))
                                                                    {
                                                                        tipo_inscrip = inscrip.Key;
                                                                        // The business name from the service fills only an
                                                                        // empty business name. fila was already computed
                                                                        // above, so this row's message label does not
                                                                        // change.
                                                                        if (String.IsNullOrEmpty(rsocial))
                                                                            rsocial = contribuyente.Razon_Social;
                                                                        posibleTipoInsc = false;
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The lookup did not resolve the value, so an error
                                            // line is appended. The row still goes on to be saved,
                                            // and the inscription type then comes from the default
                                            // combo.
                                            if (posibleTipoInsc)
                                            {
                                                // Each error line concatenates, in order: the
                                                // accumulated text, a prefix, the row label, a
                                                // field-specific message, the offending value and a
                                                // newline. The checks below for sale condition,
                                                // province, country, representative and price list
                                                // repeat the same layout.
                                                var columna = new string[6];
                                                columna[0] = errores;
                                                columna[1] = Textos.Cadena[307324];
                                                columna[2] = fila;
                                                columna[3] = Textos.Cadena[307357];
                                                columna[4] = tipo_inscrip;
                                                columna[5] = Environment.NewLine;
                                                errores = String.Concat(columna);
                                            }
                                        }

                                    if (!String.IsNullOrEmpty(cond_venta))
                                        if (!Condiciones_asociadas.ContainsKey(cond_venta))
                                        {
                                            var columna = new string[6];
                                            columna[0] = errores;
                                            columna[1] = Textos.Cadena[307324];
                                            columna[2] = fila;
                                            columna[3] = Textos.Cadena[307466];
                                            columna[4] = cond_venta;
                                            columna[5] = Environment.NewLine;
                                            errores = String.Concat(columna);
                                        }

                                    if (!String.IsNullOrEmpty(provincia))
                                        if (!Provincias_asociadas.ContainsKey(provincia))
                                        {
                                            var columna = new string[6];
                                            columna[0] = errores;
                                            columna[1] = Textos.Cadena[307324];
                                            columna[2] = fila;
                                            columna[3] = Textos.Cadena[307577];
                                            columna[4] = provincia;
                                            columna[5] = Environment.NewLine;
                                            errores = String.Concat(columna);
                                        }

                                    if (!String.IsNullOrEmpty(pais))
                                        if (!Paises_asociados.ContainsKey(pais))
                                        {
                                            var columna = new string[6];
                                            columna[0] = errores;
                                            columna[1] = Textos.Cadena[307324];
                                            columna[2] = fila;
                                            columna[3] = Textos.Cadena[307670];
                                            columna[4] = pais;
                                            columna[5] = Environment.NewLine;
                                            errores = String.Concat(columna);
                                        }

                                    // A representative name counts as unknown when a Representante
                                    // built from it has Id 0. The same construction is repeated
                                    // later, when the entity's representative is assigned.
                                    if (!String.IsNullOrEmpty(representante))
                                        if (new Representante(representante).Id == 0)
                                        {
                                            var columna = new string[6];
                                            columna[0] = errores;
                                            columna[1] = Textos.Cadena[307324];
                                            columna[2] = fila;
                                            columna[3] = Textos.Cadena[307749];
                                            columna[4] = representante;
                                            columna[5] = Environment.NewLine;
                                            errores = String.Concat(columna);
                                        }

                                    if (!String.IsNullOrEmpty(listaprecio))
                                        if (!ListasPrecio_asociadas.ContainsKey(listaprecio))
                                        {
                                            var columna = new string[6];
                                            columna[0] = errores;
                                            columna[1] = Textos.Cadena[307324];
                                            columna[2] = fila;
                                            columna[3] = Textos.Cadena[307828];
                                            columna[4] = listaprecio;
                                            columna[5] = Environment.NewLine;
                                            errores = String.Concat(columna);
                                        }
                                }

                                if (procesar)
                                {
                                    // Matching is done on a fresh Entidad. The cuit lookup runs
                                    // first. If it finds nothing, the code lookup runs, so a cuit
                                    // match wins over a code match.
                                    Entidad entidad = new Entidad();

                                    if (!String.IsNullOrEmpty(cuit))
                                    {
                                        long cuitNum = 0;
                                        cuit = cuit.Replace(Textos.Cadena[22815], "");
                                        // A cuit that doesn't parse leaves cuitNum at 0. In that
                                        // case no cuit lookup runs and the cuit is not stored on
                                        // the entity.
                                        long.TryParse(cuit, out cuitNum);
                                        if (cuitNum > 0)
                                        {
                                            entidad.Cuit = cuitNum;
                                            EntidadNegocio.CargarEntidades(entidad, EntidadNegocio.Cargar.Por_Cuit);
                                        }
                                    }

                                    if (!String.IsNullOrEmpty(codigo))
                                    {
                                        // The sheet code is assigned before any lookup result is
                                        // checked. An entity found by cuit therefore takes the
                                        // sheet's code when one is given.
                                        entidad.Codigo = codigo;
                                        if (!String.IsNullOrEmpty(entidad.Codigo))
                                            if (entidad.Id == 0)
                                                EntidadNegocio.CargarEntidades(entidad, EntidadNegocio.Cargar.Por_Codigo);
                                    }

                                    // Id 0 means neither lookup found a stored entity, so the
                                    // record is new. It is marked active, and its entry date is
                                    // set only at creation.
                                    if (entidad.Id == 0)
                                    {
                                        entidad.Activo = true;
                                        entidad.Fecha_ingreso = Configuracion.FechaActual;
                                    }

                                    // For the looked-up fields, a matched sheet value takes
                                    // precedence; otherwise the default combo's value is used,
                                    // provided it has the expected type. The default applies to
                                    // updated entities too, so an empty or unmatched cell can
                                    // replace a stored value.
                                    if (!String.IsNullOrEmpty(tipo_inscrip) && Inscripciones_asociadas.ContainsKey(tipo_inscrip))
                                        entidad.Tipo_inscripcion = Inscripciones_asociadas[tipo_inscrip];
                                    else if (cmbTipoInscripDefecto.SelectedValue != null)
                                        if (cmbTipoInscripDefecto.SelectedValue is sbyte)
                                            entidad.Tipo_inscripcion = (sbyte)cmbTipoInscripDefecto.SelectedValue;

                                    // Plain text fields are overwritten only by non-empty cells. A
                                    // blank cell keeps whatever an existing entity already holds.
                                    if (!String.IsNullOrEmpty(rsocial))
                                        entidad.Rsocial = rsocial;

                                    if (!String.IsNullOrEmpty(fantasia))
                                        entidad.Fantasia = fantasia;

                                    if (!String.IsNullOrEmpty(cond_venta) && Condiciones_asociadas.ContainsKey(cond_venta))
                                        entidad.Condicion_venta = Condiciones_asociadas[cond_venta];
                                    else if (cmbCondVentaDefecto.SelectedValue != null)
                                        if (cmbCondVentaDefecto.SelectedValue is CondicionVenta)
                                            entidad.Condicion_venta = (CondicionVenta)cmbCondVentaDefecto.SelectedValue;

                                    if (!String.IsNullOrEmpty(domicilio))
                                        entidad.Domicilio = domicilio;

                                    if (!String.IsNullOrEmpty(cod_post))
                                        entidad.Cod_post = cod_post;

                                    if (!String.IsNullOrEmpty(localidad))
                                        entidad.Localidad = localidad;

                                    if (!String.IsNullOrEmpty(zona))
                                        entidad.Zona = zona;

                                    if (!String.IsNullOrEmpty(provincia) && Provincias_asociadas.ContainsKey(provincia))
                                        entidad.Provincia = Provincias_asociadas[provincia];
                                    else if (cmbProvinciaDefecto.SelectedValue != null)
                                        if (cmbProvinciaDefecto.SelectedValue is Provincia)
                                            entidad.Provincia = (Provincia)cmbProvinciaDefecto.SelectedValue;

                                    if (!String.IsNullOrEmpty(pais) && Paises_asociados.ContainsKey(pais))
                                        entidad.Pais = Paises_asociados[pais];
                                    else if (cmbPaisDefecto.SelectedValue != null)
                                        if (cmbPaisDefecto.SelectedValue is Pais)
                                            entidad.Pais = (Pais)cmbPaisDefecto.SelectedValue;

                                    if (!String.IsNullOrEmpty(email))
                                        entidad.Email = email;

                                    if (!String.IsNullOrEmpty(telefono))
                                    {
                                        // The contact column is stored only on the phone entry, so
                                        // a contact without a phone number is not imported.
                                        var telef = new EntidadTelefono();
                                        telef.Numero = telefono;
                                        telef.Tipo = new TipoTelefono(1);
                                        if (!String.IsNullOrEmpty(contacto))
                                            telef.Contacto = contacto;

                                        // When the entity already has phones, a new number is
                                        // appended only if it is not a duplicate. Otherwise the
                                        // list is created holding this single phone.
                                        if (entidad.Telefonos != null && entidad.Telefonos.Count > 0)
                                        {
                                            // Duplicate check against existing phones. It compares
                                            // the simplified forms of stored numbers and the sheet
                                            // value, while the phone added keeps the raw text.
                                            if (entidad.Telefonos.Where(c => c.Numero.ConvertirEnSimple() == telefono.ConvertirEnSimple()).ToList().Count == 0)
                                                entidad.Telefonos.Add(telef);
                                        }
                                        else
                                            entidad.Telefonos = new List<EntidadTelefono>() { telef };
                                    }

                                    if (!String.IsNullOrEmpty(representante))
                                    {
                                        Representante representanteObj = new Representante(representante);
                                        if (representanteObj.Id > 0)
                                            entidad.Representante = representanteObj;
                                    }

                                    if (!String.IsNullOrEmpty(listaprecio) && ListasPrecio_asociadas.ContainsKey(listaprecio))
                                        entidad.Lista_precio = ListasPrecio_asociadas[listaprecio];
                                    else if (cmbListaPrecioDefecto.SelectedValue != null)
                                        if (cmbListaPrecioDefecto.SelectedValue is ListaPrecio)
                                            entidad.Lista_precio = (ListaPrecio)cmbListaPrecioDefecto.SelectedValue;

                                    // The discount is parsed with decimal.TryParse using the
                                    // current culture. A zero or unparsable value leaves the
                                    // existing discount unchanged, so only positive values are
                                    // written.
                                    if (!String.IsNullOrEmpty(bonif))
                                    {
                                        decimal descuento = 0;
                                        decimal.TryParse(bonif, out descuento);
                                        if (descuento > 0)
                                            entidad.Descuento = descuento;
                                    }

                                    if (!String.IsNullOrEmpty(observaciones))
                                        entidad.Observaciones = observaciones;

                                    // Rows are counted before the save. An exception from
                                    // GuardarEntidad therefore leaves the counter already
                                    // incremented when it escapes to the outer catch.
                                    if (entidad.Id > 0)
                                    {
                                        cantFilasActualiz = cantFilasActualiz + 1;
                                        // When informarExistentes is true, updates are written
                                        // into the error text as notices. They are not failures.
                                        if (informarExistentes)
                                        {
                                            var columna = new string[7];
                                            columna[0] = errores;
                                            columna[1] = Textos.Cadena[307935];
                                            columna[2] = entidad.Codigo;
                                            columna[3] = Textos.Cadena[21653];
                                            columna[4] = entidad.Rsocial;
                                            columna[5] = Textos.Cadena[307960];
                                            columna[6] = Environment.NewLine;
                                            errores = String.Concat(columna);
                                        }
                                    }
                                    else
                                    {
                                        // With ImportadorEntidadesNoInsertar set, new entities are
                                        // reported and never saved. continue skips the save, the
                                        // initial balance and every counter for the row.
                                        if (Configuracion.ImportadorEntidadesNoInsertar)
                                        {
                                            var columna = new string[7];
                                            columna[0] = errores;
                                            columna[1] = Textos.Cadena[308134];
                                            columna[2] = entidad.Codigo;
                                            columna[3] = Textos.Cadena[21563];
                                            columna[4] = entidad.Rsocial;
                                            columna[5] = Textos.Cadena[308219];
                                            columna[6] = Environment.NewLine;
                                            errores = String.Concat(columna);
                                            continue;
                                        }

                                        cantFilasAlta = cantFilasAlta + 1;
                                    }

                                    EntidadNegocio.GuardarEntidad(entidad);

                                    // The initial balance is handled after the save, and only if
                                    // the entity then has a positive Id. Cells with an unparsable
                                    // or zero balance book nothing.
                                    if (!String.IsNullOrEmpty(saldo_inicial))
                                        if (entidad.Id > 0)
                                        {
                                            decimal saldo = 0;
                                            decimal.TryParse(saldo_inicial, out saldo);
                                            if (saldo != 0)
                                            {
                                                // A balance document is created only when the
                                                // entity's account-statement report returns no rows.
                                                // If the account already has movements, the balance
                                                // is reported instead.
                                                if (Reportes.ReporteCuentaCorriente(entidad, false, false, null, null, false, false, ReporteCuentaCorriente.TipoOperacion.Todas).FilasReporte.Count < 1)
                                                {
                                                    PuntoVenta puntoVenta = null;
                                                    if (DatosGenerales.puntos_venta != null)
                                                        if (DatosGenerales.puntos_venta.Count > 0)
                                                        {
                                                            // Point of sale choice: the first fiscal one, else the
                                                            // first electronic one, else the first in the list.
                                                            // With no points of sale configured the balance is
                                                            // reported and not booked.
                                                            var encontrado = DatosGenerales.puntos_venta.Where(p => p.Tipo_emision == (short)PuntoVenta.TipoEmision.Fiscal).FirstOrDefault();
                                                            if (encontrado == null)
                                                                encontrado = DatosGenerales.puntos_venta.Where(p => p.Tipo_emision == (short)PuntoVenta.TipoEmision.Electronica).FirstOrDefault();
                                                            if (encontrado == null)
                                                                encontrado = DatosGenerales.puntos_venta[0];
                                                            if (encontrado != null)
                                                                puntoVenta = encontrado;
                                                        }

                                                    if (puntoVenta != null)
                                                    {
                                                        Documento documento = null;
                                                        // The sign of the balance picks the document type.
                                                        // For example, 2500 becomes a debit note for 2500,
                                                        // and -2500 becomes a credit note whose amount is
                                                        // negated to 2500. saldo is never 0 here, so
                                                        // documento is always set.
                                                        if (saldo > 0)
                                                            documento = new Documento(Documento.TipoDocum.NotaDebito, true);
                                                        else if (saldo < 0)
                                                        {
                                                            documento = new Documento(Documento.TipoDocum.NotaCredito, true);
                                                            saldo = decimal.Negate(saldo);
                                                        }
                                                        documento.Entidad = entidad;
                                                        documento.Letra = Textos.Cadena[26010];
                                                        documento.Punto_venta = puntoVenta;
                                                        // The document has one item with quantity 1. Its
                                                        // unit price, item total, subtotal, net subtotal,
                                                        // pending amount and total all equal the balance, so
                                                        // the whole amount remains pending.
                                                        documento.Items = new List<DocumentoItem>()
                                                        {
                                                            new DocumentoItem() { Cantidad = 1, Descripcion = Textos.Cadena[67903], Precio_unitario = saldo, Total = saldo }
                                                        };
                                                        documento.Subtotal = saldo;
                                                        documento.Subtotal_neto = saldo;
                                                        documento.Pendiente = saldo;
                                                        documento.Total = saldo;
                                                        DocumentoNegocio.GuardarDocumento(documento, false);
                                                    }
                                                    else
                                                    {
                                                        // With no point of sale available, the balance is
                                                        // not booked. A line with the raw cell text is added
                                                        // to the error report.
                                                        var columna = new string[7];
                                                        columna[0] = errores;
                                                        columna[1] = Textos.Cadena[307324];
                                                        columna[2] = fila;
                                                        columna[3] = Textos.Cadena[308282];
                                                        columna[4] = saldo_inicial;
                                                        columna[5] = Textos.Cadena[308371];
                                                        columna[6] = Environment.NewLine;
                                                        errores = String.Concat(columna);
                                                    }
                                                }
                                                else
                                                {
                                                    var columna = new string[7];
                                                    columna[0] = errores;
                                                    columna[1] = Textos.Cadena[308573];
                                                    columna[2] = fila;
                                                    columna[3] = Textos.Cadena[308596];
                                                    columna[4] = saldo_inicial;
                                                    columna[5] = Textos.Cadena[24944];
                                                    columna[6] = Environment.NewLine;
                                                    errores = String.Concat(columna);
                                                }
                                            }
                                        }
                                }
                                else
                                    cantFilasOmitidas = cantFilasOmitidas + 1;
                            }

                            // The summary is built from the counters, with each nonzero count on
                            // its own line. For example, 3 created, 0 updated and 2 skipped gives
                            // two lines, with a newline added before the skipped line because a
                            // created count exists.
                            var errorFinal = string.Empty;
                            if (cantFilasAlta > 0)
                                errorFinal = string.Concat(Textos.Cadena[297558], cantFilasAlta.ToString(), Textos.Cadena[116603]);
                            if (cantFilasActualiz > 0)
                            {
                                if (cantFilasAlta > 0)
                                    errorFinal = errorFinal + Environment.NewLine;

                                errorFinal = string.Concat(errorFinal, Textos.Cadena[297622], cantFilasActualiz.ToString(), Textos.Cadena[308782]);
                            }

                            if (cantFilasOmitidas > 0)
                            {
                                if ((cantFilasAlta > 0) || (cantFilasActualiz > 0))
                                    errorFinal = errorFinal + Environment.NewLine;

                                errorFinal = string.Concat(errorFinal, Textos.Cadena[297698], cantFilasOmitidas.ToString(), Textos.Cadena[116603]);
                            }

                            // The accumulated error and notice text is shown in its own dialog
                            // before the summary, and only if it is not empty.
                            if (!string.IsNullOrEmpty(errores))
                            {
                                frmInformeMensaje informar = new frmInformeMensaje(errores, Textos.Cadena[297754], 0);
                                informar.ShowDialog(this, true);
                            }

                            // When any count is nonzero, the summary is shown with the error icon.
                            // The file path and preview grid are then cleared on the UI thread
                            // through Invoke, so another import needs a new file selection.
                            if (errorFinal != string.Empty)
                            {
                                lanzarTareaFinalizada();
                                DialogResult resp = MessageBox.Show(this, errorFinal, Textos.Cadena[308825], MessageBoxButtons.OK, MessageBoxIcon.Error);
                                base.Invoke(new MethodInvoker(delegate
                                {
                                    cmbRutaArchivo.Text = string.Empty;
                                    dgvPrevisualizacion.DataSource = null;
                                }));
                            }
                            else
                            {
                                lanzarTareaFinalizada();
                                DialogResult result = MessageBox.Show(this, Textos.Cadena[308862], Textos.Cadena[152323], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            lanzarTareaFinalizada();
                            DialogResult result = MessageBox.Show(this, Textos.Cadena[308915], Textos.Cadena[297976], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        lanzarTareaFinalizada();
                        DialogResult result = MessageBox.Show(this, Textos.Cadena[308915], Textos.Cadena[297976], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole import and shows its message. Entities and
                // documents saved for earlier rows stay in place.
                lanzarTareaFinalizada();
                DialogResult result = MessageBox.Show(this, ex.Message, Textos.Cadena[152323], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
