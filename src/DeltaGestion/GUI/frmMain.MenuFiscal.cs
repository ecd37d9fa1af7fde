/*
 * Rebuilds the point-of-sale part of the reports menu for the logged-in user. It first strips
 * every entry that carries a Tag. It then walks the points of sale in DatosGenerales, and for each
 * active one that does not issue on plain paper it adds a submenu whose entries depend on the
 * emission type and the user's level. For fiscal points with a Hasar controller it can also check
 * how old the last weekly report is. Points that are due are handed to AlertaPuntosSinInforme on a
 * background thread. The datosModificados handler is detached while the menu is rebuilt and
 * attached again at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using DeltaGestion.Objetos;
using DeltaGestion.Negocio;

namespace DeltaGestion.GUI
{
    public partial class frmMain : FormEx
    {
        /// <summary>
        /// Passing true for alerta_informe_semanal turns on the weekly-report age check for Hasar
        /// fiscal points; with false that branch is skipped entirely.
        /// </summary>
        private void habilitarMenuFiscal(bool alerta_informe_semanal = false)
        {
            List<DeltaGestion.Objetos.PuntoVenta> puntos_sin_informes = new List<DeltaGestion.Objetos.PuntoVenta>();

            // With no active user the method returns before touching the menu, so whatever entries
            // were there stay as they were.
            if (Configuracion.UsuarioActivo == null)
                return;

            List<ToolStripItem> menuBorrar = new List<ToolStripItem>();

            // Only entries with a Tag are removed, and every entry this method adds to the menu
            // gets a Tag, so repeated calls replace the dynamic entries instead of piling them up.
            // Untagged entries are kept.
            foreach (ToolStripItem menu in informesToolStripMenuItem1.DropDownItems)
            {
                if (menu.Tag != null)
                    menuBorrar.Add(menu);
            }

            // Removal happens in a second loop because removing from DropDownItems while
            // enumerating it in the first loop would throw an InvalidOperationException.
            foreach (ToolStripItem menu in menuBorrar)
                informesToolStripMenuItem1.DropDownItems.Remove(menu);

            menuBorrar = null;


            // Detaching before the rebuild and reattaching near the end leaves exactly one
            // subscription, even if the handler was never attached, since removing an absent
            // handler does nothing.
            DatosGenerales.datosModificados -= DatosGenerales_datosModificados;

            // Reset on each rebuild; it becomes true only if an electronic point of sale is added
            // below.
            MuestraEstadoAFIP = false;

            if (DatosGenerales.puntos_venta.Count > 1)
            {
                
                // The leading separator is added only when there are several points of sale and
                // the user's level is numerically below Vendedores.
                if (Configuracion.UsuarioActivo.Nivel < (int)UserLevels.Vendedores)
                {
                    ToolStripSeparator separator = new ToolStripSeparator();
                    separator.Name = GUI.Linguisticas.Idiomas.ObtenerTexto(387540);
                    separator.Paint += new PaintEventHandler(this.menuToolStripSeparator_Custom_Paint);
                    informesToolStripMenuItem1.DropDownItems.Add(separator);
                    // Tagging the separator with the point count makes the removal loop at the top
                    // pick it up on the next call.
                    separator.Tag = DatosGenerales.puntos_venta.Count;
                }
                
            }

            foreach (DeltaGestion.Objetos.PuntoVenta punto in DatosGenerales.puntos_venta)
            {
                // Inactive points and PapelBlanco points get no menu entries at all.
                if (punto.Activo && punto.Tipo_emision != (int)PuntoVenta.TipoEmision.PapelBlanco)
                {
                    System.Windows.Forms.ToolStripSeparator separator = new System.Windows.Forms.ToolStripSeparator();
                    separator.Name = "punto_de_venta_preview_" + punto.Numero;
                    separator.Paint += new PaintEventHandler(this.menuToolStripSeparator_Custom_Paint);
                    // All entries built for a point carry that point's Id in their Tag. Separators
                    // hold it as a number and menu items hold it as a string.
                    separator.Tag = punto.Id;

                    System.Windows.Forms.ToolStripSeparator separator2 = new System.Windows.Forms.ToolStripSeparator();
                    separator2.Name = "punto_de_venta_misc_" + punto.Numero;
                    separator2.Paint += new PaintEventHandler(this.menuToolStripSeparator_Custom_Paint);
                    separator2.Tag = punto.Id;

                    System.Windows.Forms.ToolStripMenuItem menu = new System.Windows.Forms.ToolStripMenuItem();
                    menu.Name = "punto_de_venta_imprimir_" + punto.Numero;
                    menu.Text = GUI.Linguisticas.Idiomas.ObtenerTexto(227431);
                    menu.Tag = punto.Id.ToString();
                    menu.Click += new System.EventHandler(this.Alta_documento_Click);

                    System.Windows.Forms.ToolStripMenuItem menuBaja = new System.Windows.Forms.ToolStripMenuItem();
                    menuBaja.Name = "punto_de_venta_Baja_Doc_" + punto.Numero;
                    menuBaja.Text = GUI.Linguisticas.Idiomas.ObtenerTexto(244679);
                    menuBaja.Tag = punto.Id.ToString();
                    menuBaja.Click += new System.EventHandler(this.Baja_documento_Click);

                    System.Windows.Forms.ToolStripMenuItem menuAutPendientes = new System.Windows.Forms.ToolStripMenuItem();
                    menuAutPendientes.Name = "punto_venta_AutPendientes_" + punto.Numero;
                    menuAutPendientes.Tag = punto.Id.ToString();
                    menuAutPendientes.Click += new System.EventHandler(this.AutPendientes_Click);

                    // Only Fiscal and Electronica are handled. For any other emission type the
                    // items built above are never added to the menu.
                    switch (punto.Tipo_emision)
                    {
                        case (int)PuntoVenta.TipoEmision.Fiscal:

                            //En el on line podemos ver la memoria de auditoría de la controladora
                            ToolStripMenuItem puntoFiscal = new ToolStripMenuItem();
                            puntoFiscal.Name = "punto_venta_fiscal_" + punto.Numero;
                            puntoFiscal.Text = "Punto de venta " + punto.Numero + " Cierres";
                            puntoFiscal.Tag = punto.Id.ToString();

                            ToolStripMenuItem informeCierreX = new ToolStripMenuItem();
                            informeCierreX.Name = "punto_venta_informe_cierreX_" + punto.Numero;
                            informeCierreX.Text = "Cierre X ";
                            informeCierreX.Tag = punto.Id.ToString();
                            informeCierreX.Click += new System.EventHandler(this.CierreX_Click);

                            ToolStripMenuItem informeCierreZ = new ToolStripMenuItem();
                            informeCierreZ.Name = "punto_venta_informe_cierreZ_" + punto.Numero;
                            informeCierreZ.Text = "Cierre Z ";
                            informeCierreZ.Tag = punto.Id.ToString();
                            informeCierreZ.Click += new System.EventHandler(this.CierreZ_Click);

                            menuAutPendientes.Text = GUI.Linguisticas.Idiomas.ObtenerTexto(281103);

                            puntoFiscal.DropDownItems.Add(informeCierreX);
                            puntoFiscal.DropDownItems.Add(informeCierreZ);
                            puntoFiscal.DropDownItems.Add(separator);
                            puntoFiscal.DropDownItems.Add(menu);

                            // Users at the Seniat level see the print entry but not the
                            // cancel-document or pending-authorization entries.
                            if (Configuracion.UsuarioActivo.Nivel != (int)UserLevels.Seniat)
                            {
                                puntoFiscal.DropDownItems.Add(menuBaja);
                                puntoFiscal.DropDownItems.Add(menuAutPendientes);
                            }

                            // Values at or below Sin_Especificar mean no fiscal printer is set, so
                            // no audit or weekly entries are added.
                            if (punto.Id_impresora_fiscal > (int)Configuracion._ImpresorasFiscales_AR.Sin_Especificar)
                            {
                                if (punto.Id_impresora_fiscal == DEF.Impresoras_Fiscales.ControladoraFiscalHasar.Id)
                                {
                                    // separator2 is used only here, between the document entries
                                    // and the Hasar audit and weekly report entries.
                                    puntoFiscal.DropDownItems.Add(separator2);

                                    ToolStripMenuItem informeAuditoria = new ToolStripMenuItem();
                                    informeAuditoria.Name = "punto_venta_informe_AuditoriaZ_" + punto.Numero;
                                    informeAuditoria.Text = GUI.Linguisticas.Idiomas.ObtenerTexto(281102);
                                    informeAuditoria.Tag = punto.Id.ToString();
                                    informeAuditoria.Click += new System.EventHandler(this.InformeAuditoriaZ_Click);

                                    ToolStripMenuItem informeSemanal = new ToolStripMenuItem();
                                    informeSemanal.Name = "punto_venta_informe_informe_semanal_" + punto.Numero;
                                    informeSemanal.Text = GUI.Linguisticas.Idiomas.ObtenerTexto(281100);
                                    informeSemanal.Tag = punto.Id.ToString();
                                    informeSemanal.Click += new System.EventHandler(this.InformeSemanal_Click);

                                    puntoFiscal.DropDownItems.Add(informeAuditoria);
                                    puntoFiscal.DropDownItems.Add(informeSemanal);

                                    if (alerta_informe_semanal)
                                    {
                                        // Comparing the string forms detects a date still at
                                        // DateTime.MinValue, meaning no weekly report date has
                                        // been recorded yet.
                                        if(punto.Ultimo_informe_semanal.ToString() != DateTime.MinValue.ToString())
                                        {
                                            double cantidad_dias_para_informe = Configuracion.DiasIS;

                                            // Example: if FechaActual is 10 days after
                                            // Ultimo_informe_semanal and DiasIS is 7, then dias is
                                            // 10 and the point is queued for the alert. For RIMPE
                                            // registrations, cantidadDiasIS.Rimpe replaces DiasIS
                                            // as the threshold.
                                            TimeSpan diferencia = (System.DateTime)Configuracion.FechaActual - punto.Ultimo_informe_semanal;
                                            double dias = diferencia.TotalDays;
                                            if (Configuracion.Parametros.Inscripcion == (int)DeltaGestion.General.TiposInscripcion.RIMPE)
                                                cantidad_dias_para_informe = (int)cantidadDiasIS.Rimpe;

                                            if (dias >= cantidad_dias_para_informe)
                                                puntos_sin_informes.Add(punto);
                                        }
                                        else
                                        {
                                            //Si no tiene informe semanal lo cargo a la fecha actual
                                            punto.Ultimo_informe_semanal = (System.DateTime)Configuracion.FechaActual;
                                            // When no date was recorded, today's date is stored
                                            // and saved instead, so the day count starts now and
                                            // no alert is raised on this pass.
                                            PuntoVentaNegocio.ActualizarUltimoInformeSemanal(punto);
                                        }
                                    }
                                }
                            }

                            // The fiscal submenu is attached only after all its children are
                            // added, so its entries appear in insertion order.
                            informesToolStripMenuItem1.DropDownItems.Add(puntoFiscal);
                            break;
                        // Electronic points get no X or Z closing entries. Their submenu holds
                        // only the print, cancel and pending-authorization entries.
                        case (int)PuntoVenta.TipoEmision.Electronica:
                            ToolStripMenuItem informeCierre = new ToolStripMenuItem();
                            informeCierre.Name = "punto_venta_informe__" + punto.Numero;
                            informeCierre.Text = "Punto de venta " + punto.Numero + " Cierre y Auditoría";
                            informeCierre.Tag = punto.Id.ToString();
                            informesToolStripMenuItem1.DropDownItems.Add(informeCierre);

                            menuAutPendientes.Text = "Autorizaciones pendientes";
                            informeCierre.DropDownItems.Add(menu);

                            if (Configuracion.UsuarioActivo.Nivel != (int)UserLevels.Seniat)
                            {
                                informeCierre.DropDownItems.Add(menuBaja);
                                informeCierre.DropDownItems.Add(menuAutPendientes);
                            }

                            // Set to true when at least one electronic point of sale has been
                            // added.
                            MuestraEstadoAFIP = true;
                            break;
                    }
                }
            }

            // Reattached only after the menu is fully rebuilt, so the handler does not run against
            // a half-built menu.
            DatosGenerales.datosModificados += DatosGenerales_datosModificados;
            if (puntos_sin_informes != null)
            {
                // The alert gets its own thread so the menu rebuild returns without waiting on it.
                // The list is not touched again by this method after the thread starts.
                if (puntos_sin_informes.Count > 0)
                {
                    (new Thread(new ThreadStart(() => AlertaPuntosSinInforme(puntos_sin_informes)))).Start();
                }
            }


            return;
        }
    }
}
