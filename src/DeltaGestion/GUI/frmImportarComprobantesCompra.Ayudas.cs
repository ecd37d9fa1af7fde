using System.Data;
using System.Windows.Forms;

namespace DeltaGestion.GUI
{
    public partial class frmImportarComprobantesCompra
    {
        /// <summary>Names under which this screen's settings are stored.</summary>
        private static class NombresPropiedades
        {
            /// <summary>
            /// Each string is the key its setting is stored under. Changing a value leaves settings
            /// already saved under the old key unread.
            /// </summary>
            public const string GUARDAR_COLUMNAS_IMPORTAR_COMPROBATES = "GUARDAR_COLUMNAS_IMPORTAR_COMPROBATES";
            public const string PREVISUALIZAR_DATOS_IMPORTAR_COMPROBATES = "PREVISUALIZAR_DATOS_IMPORTAR_COMPROBATES";
            public const string ID_TIPO_DOCUM_FACT = "ID_TIPO_DOCUM_FACT";
            public const string ID_TIPO_DOCUM_NOTA_CREDITO = "ID_TIPO_DOCUM_NOTA_CREDITO";
            public const string ID_TIPO_DOCUM_NOTA_DEBITO = "ID_TIPO_DOCUM_NOTA_DEBITO";
            public const string PREDETERMINADO_COMPRA_CHEQUEADO = "PREDETERMINADO_COMPRA_CHEQUEADO";
        }

        /// <summary>Tax registrations of the company compared with Configuracion.Parametros.Inscripcion.</summary>
        private static class Inscripcion
        {
            /// <summary>
            /// The casts turn the enum members into sbyte constants, so they can be compared
            /// directly with the stored registration.
            /// </summary>
            public const sbyte RESPONSABLE_INSCRIPTO = (sbyte)Configuracion._InscripcionTributariaID_AR.Responsable_Inscripto;
            public const sbyte NO_ALCANZADO = (sbyte)Configuracion._InscripcionTributariaID_AR.No_Responsable;
        }

        /// <summary>Caller name passed to puedoDiscriminarIVA.</summary>
        private static class Caja
        {
            public const string CAI_TRABAJO = "CAI_TRABAJO";
        }

        private static class Logger
        {
            public static void EscribirEnLog(Form formulario)
            {
                // The text is fixed, so only the form's name tells entries from different forms
                // apart.
                Configuracion.GrabarLogError(formulario.Name + ": no se pudo seleccionar la letra por defecto.");
            }
        }

        private static class GUIs
        {
            /// <summary>Binds the grid to the table; null first so the columns are rebuilt.</summary>
            public static void PrepararGrilla(DataGridView grilla, DataTable tabla)
            {
                grilla.DataSource = null;
                grilla.DataSource = tabla;
            }
        }

        private static class FrameworkUIPropiedades
        {
            public static void setAutoSizeColumnsMode(DataGridView grilla, bool ajustar)
            {
                // AllCells sizes each column to its widest cell, header included. None keeps
                // whatever widths the columns already have.
                grilla.AutoSizeColumnsMode = ajustar ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
            }
        }
    }

    internal static class ImportarComprobantesGrillaExtensiones
    {
        /// <summary>Stretches the columns to fill the grid's width, or lets them keep their own width.</summary>
        internal static void Stretch(this DataGridView grilla, bool estirar)
        {
            // Both this method and setAutoSizeColumnsMode set the same property, so whichever is
            // called last decides the mode.
            grilla.AutoSizeColumnsMode = estirar ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }
    }
}
