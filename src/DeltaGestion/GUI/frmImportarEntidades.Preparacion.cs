/*
 * Prepares the entity import form each time it is shown. It builds the empty six-column table that
 * receives imported rows and turns the text-to-id mappings held in configuration into the form's
 * lookup dictionaries. It also fills and preselects the default-value combos, restores the last
 * spreadsheet path, and shows or hides the import controls according to one access flag. The Shown
 * handler runs the steps in order: translations first, then the block flag on the import button,
 * then PrepararFormulario, and finally RefrescarRuta.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExcelDataReader;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DeltaGestion.GUI
{
    public partial class frmImportarEntidades : FormEx
    {
        #region Metodos Privados

        private void PrepararFormulario()
        {
            // Combo events stay detached while the combos are filled and preselected below, so
            // those programmatic changes fire no handlers; suscribirEventosCombo at the end
            // reattaches them.
            desuscribirEventosCombo();

            // A new table replaces any earlier one on each call, and every column holds text.
            tablaEntidadesImportadas = new System.Data.DataTable();
            tablaEntidadesImportadas.Columns.Add("Código Entidad", typeof(string));
            tablaEntidadesImportadas.Columns.Add("Razon Social", typeof(string));
            tablaEntidadesImportadas.Columns.Add("Dirección", typeof(string));
            tablaEntidadesImportadas.Columns.Add("N° Documento", typeof(string));
            tablaEntidadesImportadas.Columns.Add("Tipo Doc", typeof(string));
            tablaEntidadesImportadas.Columns.Add("Tipo Inscripción", typeof(string));

            //ASOCIACION IMPORTACION ENTIDADES TIPO INSCRIPCION
            try
            {
                // Keys are uppercased when stored, so the dictionary holds only uppercase keys. If
                // two keys differ only by case, such as "Resp" and "RESP", Add throws and the
                // empty catch ends the whole loop, keeping only the entries already added.
                foreach (String nombre_tributarios in Configuracion.AsociacionImportacionEntidadTipoInscripciones.Keys)
                {
                    SByte valorTributario = 0;
                    // SByte accepts only -128..127, so "200" or non-numeric text fails to parse,
                    // leaves 0, and the entry is skipped.
                    SByte.TryParse(Configuracion.AsociacionImportacionEntidadTipoInscripciones[nombre_tributarios], out valorTributario);
                    if (valorTributario > 0)
                    {
                        Inscripciones_asociadas.Add(nombre_tributarios.ToUpper(), valorTributario);
                    }
                }
            }
            catch
            {
                
            }

            //ASOCIACION IMPORTACION ENTIDADES CONDICIONES VENTA
            try
            {
                foreach (String condicionVentaMapeada in Configuracion.AsociacionImportacionEntidadCondicionesVenta.Keys)
                {
                    short idCondVenta = 0;
                    // Only ids above zero create a mapping; zero, negative or unparseable values
                    // are dropped silently.
                    short.TryParse(Configuracion.AsociacionImportacionEntidadCondicionesVenta[condicionVentaMapeada], out idCondVenta);
                    if (idCondVenta > 0)
                    {
                        Condiciones_asociadas.Add(condicionVentaMapeada.ToUpper(), new Objetos.CondicionVenta(idCondVenta));
                    }
                }
            }
            catch
            {

            }

            //ASOCIACION IMPORTACION ENTIDADES CONDICIONES PROVINCIAS
            try
            {
                foreach (String provinciaMapeada in Configuracion.AsociacionImportacionEntidadProvincias.Keys)
                {
                    short idProvincia = 0;
                    short.TryParse(Configuracion.AsociacionImportacionEntidadProvincias[provinciaMapeada], out idProvincia);
                    if (idProvincia > 0)
                    {
                        // As with the other mappings, an exception from Add stops only this block,
                        // because each mapping has its own try.
                        Provincias_asociadas.Add(provinciaMapeada.ToUpper(), new Objetos.Provincia(idProvincia));
                    }
                }
            }
            catch
            {

            }

            //ASOCIACION IMPORTACION ENTIDADES CONDICIONES PAISES
            try
            {
                foreach (String paisMapeado in Configuracion.AsociacionImportacionEntidadPaises.Keys)
                {
                    SByte idPais = 0;
                    // A country id must also fit in a signed byte, so ids above 127 are skipped
                    // just like invalid text.
                    SByte.TryParse(Configuracion.AsociacionImportacionEntidadPaises[paisMapeado], out idPais);
                    if (idPais > 0)
                    {
                        Paises_asociados.Add(paisMapeado.ToUpper(), new Objetos.Pais(idPais));
                    }
                }
            }
            catch
            {

            }

            //ASOCIACION IMPORTACION ENTIDADES LISTAS PRECIO
            try
            {
                foreach (String listaMapeada in Configuracion.AsociacionImportacionEntidadListasPrecio.Keys)
                {
                    short idLista = 0;
                    short.TryParse(Configuracion.AsociacionImportacionEntidadListasPrecio[listaMapeada], out idLista);
                    if (idLista > 0)
                    {
                        // Only the id is passed from configuration; the other two constructor
                        // arguments are fixed at 0.
                        ListasPrecio_asociadas.Add(listaMapeada.ToUpper(), new Objetos.ListaPrecio((int)idLista, 0, 0));
                    }
                    else if (Configuracion.AsociacionImportacionEntidadListasPrecio[listaMapeada] == (String.Empty))
                    {
                        if (Configuracion.AsociacionImportacionEntidadListasPrecio.ContainsKey(listaMapeada))
                        {
                            ListasPrecio_asociadas.Add(listaMapeada.ToUpper(), new Objetos.ListaPrecio((int)idLista, 0, 0));
                        }
                    }
                }
            }
            catch
            {
            }

            try
            {
                // The concatenated-columns setting is taken as it is, with no parsing; if reading
                // it throws, the field keeps its previous value.
                Columnas_concatenadas = Configuracion.AsociacionImportacionEntidadColumnasConcatenadas;
            }
            catch
            {
                
            }

            prepararControles();
            cmbRutaArchivo.FillFromStringList(Configuracion.RutasExcelEntidades);

            // The configured inscription types are copied into a list so an extra entry with key 0
            // can be appended for the translated "NINGUNA" option without changing the
            // configuration.
            List<KeyValuePair<sbyte, string>> lista = Configuracion.InscripcionTributaria_AR.ToList();
            lista.Add(new KeyValuePair<sbyte, string>(0, Configuracion.idioma.Traducir("NINGUNA")));

            cmbTipoInscripDefecto.FillFromStringList(lista);
            cmbCondVentaDefecto.FillFromStringList(DatosGenerales.condiciones_venta);
            cmbProvinciaDefecto.FillFromStringList(DatosGenerales.provincias);
            cmbPaisDefecto.FillFromStringList(DatosGenerales.paises);
            cmbListaPrecioDefecto.FillFromStringList(DatosGenerales.listas_precio);

            // The inscription combo sets up its "Clave" column, whereas the other four combos use
            // "Nombre" in both calls.
            cmbTipoInscripDefecto.agregarColumna("Nombre", Configuracion.idioma.Traducir("Inscrip. Defecto"), false);
            cmbTipoInscripDefecto.setearColumna("Clave", Configuracion.idioma.Traducir("Inscrip. Defecto"), true);
            cmbCondVentaDefecto.agregarColumna("Nombre", Configuracion.idioma.Traducir("Cond. venta Defecto"), false);
            cmbCondVentaDefecto.setearColumna("Nombre", Configuracion.idioma.Traducir("Cond. venta Defecto"), true);
            cmbProvinciaDefecto.agregarColumna("Nombre", Configuracion.idioma.Traducir("Provincia Defecto"), false);
            cmbProvinciaDefecto.setearColumna("Nombre", Configuracion.idioma.Traducir("Provincia Defecto"), true);
            cmbPaisDefecto.agregarColumna("Nombre", Configuracion.idioma.Traducir("Pais Defecto"), false);
            cmbPaisDefecto.setearColumna("Nombre", Configuracion.idioma.Traducir("Pais Defecto"), true);
            cmbListaPrecioDefecto.agregarColumna("Nombre", Configuracion.idioma.Traducir("Lista de Precio Defecto"), false);
            cmbListaPrecioDefecto.setearColumna("Nombre", Configuracion.idioma.Traducir("Lista de Precio Defecto"), true);

            //ASIGNACION VALORES Y SETEOS
            try
            {
                // Each saved index is applied in its own try, so a failure on one combo leaves it
                // unselected while the rest are still set.
                cmbTipoInscripDefecto.setearValorSegunIndex(Configuracion.IndexFilaExcelEntidadesInscripDefecto);
            }
            catch { }
            try
            {
                cmbCondVentaDefecto.setearValorSegunIndex(Configuracion.IndexFilaExcelEntidadesCondVentaDefecto);
            }
            catch { }
            try
            {
                cmbProvinciaDefecto.setearValorSegunIndex(Configuracion.IndexFilaExcelEntidadesProvinciaDefecto);
            }
            catch { }
            try
            {
                cmbPaisDefecto.setearValorSegunIndex(Configuracion.IndexFilaExcelEntidadesPaisDefecto);
            }
            catch { }
            try
            {
                cmbListaPrecioDefecto.setearValorSegunIndex(Configuracion.IndexFilaExcelEntidadesListaDefecto);
            }
            catch { }

            // A saved path takes priority and is written straight into the text. Otherwise the
            // item at index 1 is selected, but only when the list holds at least two items; with
            // one item or none, nothing is selected.
            if (!string.IsNullOrEmpty(Configuracion.RutaExcelEntidadesSeleccionada))
            {
                cmbRutaArchivo.Text = Configuracion.RutaExcelEntidadesSeleccionada;
            }
            else if(cmbRutaArchivo.Items.Count > 1)
            {
                cmbRutaArchivo.setearValorSegunIndex(1);
            }

            suscribirEventosCombo();

            // The same access entry controls all eight controls below: any nonzero value shows
            // them, and 0 hides the configuration menu, tabs, default-value groups and import
            // button together.
            configurarImportacionToolStripMenuItem.Visible = Configuracion.AccesoAGestiones[(int)Enumerados.Accesos.ImportacionEntidades] != 0;
            tabControl1.Visible = Configuracion.AccesoAGestiones[(int)Enumerados.Accesos.ImportacionEntidades] != 0;
            gbxTipoInscripcionDefecto.Visible = Configuracion.AccesoAGestiones[(int)Enumerados.Accesos.ImportacionEntidades] != 0;
            gbxCondVentaDefecto.Visible = Configuracion.AccesoAGestiones[(int)Enumerados.Accesos.ImportacionEntidades] != 0;
            gbxProvinciaDefecto.Visible = Configuracion.AccesoAGestiones[(int)Enumerados.Accesos.ImportacionEntidades] != 0;
            gbxPaisDefecto.Visible = Configuracion.AccesoAGestiones[(int)Enumerados.Accesos.ImportacionEntidades] != 0;
            gbxListaPrecioDefecto.Visible = Configuracion.AccesoAGestiones[(int)Enumerados.Accesos.ImportacionEntidades] != 0;
            // This visibility is separate from the Enabled flag set in the Shown handler, so the
            // button can be visible but disabled, or hidden altogether.
            btnImportar.Visible = Configuracion.AccesoAGestiones[(int)Enumerados.Accesos.ImportacionEntidades] != 0;
        }

        private void frmImportarEntidades_Shown(object sender, EventArgs e)
        {
            // Translations are applied before PrepararFormulario, which then adds its own
            // translated combo captions and the "NINGUNA" entry.
            aplicarIdiomas();
            btnImportar.Enabled = !Configuracion.BloqueoImportacionEntidades;
            PrepararFormulario();
            // RefrescarRuta runs last, after the path combo has received the saved or default path
            // and its events have been reattached.
            RefrescarRuta();
        }
        #endregion
       
    }
}
