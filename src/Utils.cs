using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;

using System.Runtime.CompilerServices;

public static partial class Utils
{
    // Nombre del Assembly
    public static string nombreAssembly;

    // Clave de registro del equipo
    static readonly string rkFacturacionElectronica = @"HKEY_LOCAL_MACHINE\Software\Facturacion_Electronica";
    // Clave de registro de Zenrorio
    static readonly string rkZenrorio = @"HKEY_LOCAL_MACHINE\Software\Facturacion_Electronica\Zenrorio";
    // Clave de registro de Facturacion Electronica
    static readonly string rkFE = rkFacturacionElectronica;

    #region CONVERTIDORES DE COORDENADAS
    /// <summary>
    /// Función que transforma "cm" a "point" a partir de los valores de otorgados.
    /// </summary>
    /// <param name="x">Datos de entrada en cm</param>
    /// <param name="y">Datos de entrada en cm</param>
    public static Point CM2Point( double x, double y ) {
        // 2.54 cm make one inch and an inch holds 72 points, so 2.54 cm gives 72. The int cast
        // truncates, so 1 cm (28.35) becomes 28.
        x = x / 2.54 * 72;
        y = y / 2.54 * 72;
        return new Point((int)x, (int)y);
    }
    public static double CM2Point( double cm ) {
        return cm / 2.54 * 72;
    }
    /// <summary>
    /// Función que transforma "cm" a "pixeles" a partir de los valores de otorgados.
    /// </summary>
    /// <param name="cm">Datos de entrada en cm</param>
    /// <returns>devuelve en pixeles</returns>
    public static int CM2ToPixel( double cm ) {
        // This rounds once, at the end: 1 cm becomes 28.35 pt, then 37.8 px, then 38.
        return Point2Pixel(CM2Point(cm));
    }
    /// <summary>
    /// Función que transforma "pixel" a "point" a partir de los valores de otorgados.
    /// </summary>
    /// <param name="pixelX">Datos de entrada en pixel</param>
    /// <param name="pixelY">Datos de entrada en pixel</param>
    public static Point Pixel2Point( int pixelX, int pixelY ) {
        // This assumes 96 pixels per inch. Multiplying before dividing keeps precision, and the
        // integer division truncates: 10 px gives 720 / 96 = 7.
        return new Point(pixelX * 72 / 96, pixelY * 72 / 96);
    }
    public static double Pixel2Point( double pixel ) {
        return pixel * 72 / 96;
    }
    /// <summary>
    /// Función que transforma desde "point" a "pixel".
    /// </summary>
    /// <param name="point">Datos de entrada en "point"</param>
    /// <returns>Devuelve en pixeles</returns>
    public static int Point2Pixel( double point ) {
        // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one, rather
        // than truncating.
        return Convert.ToInt32(point * 96 / 72);
    }
    #endregion

    #region CONTROLES MDICHILD MDIPARENT
    public static void setearCursor( Object objeto, Cursor cursor ) {
        // This matches only when the runtime type is exactly Form. An instance of a type derived
        // from Form is ignored here.
        if( objeto.GetType().ToString( ).Equals( "System.Windows.Forms.Form" ) ) {
            Form form = (Form)objeto;
            try {
                // Invoke runs the assignment on the thread that owns the form. Any failure, such
                // as a form whose handle is not yet created or is already disposed, is swallowed.
                Object resultado = form.Invoke( new MethodInvoker( () => form.Cursor = cursor ) );
            }
            catch { }
        }
    }

    /// <summary>
    /// A negative left or top, including the default -1, leaves that coordinate unchanged. Zero is
    /// applied.
    /// </summary>
    public static void setearParent( Form parent, Form child, int left = -1, int top = -1 ) {
        try {
            // The parent's thread sets MdiParent and the position, and any exception is swallowed.
            Object resultado = parent.Invoke( new MethodInvoker( () => {
                child.MdiParent = parent;

                if( left >= 0 )
                    child.Left = left;
                if( top >= 0 )
                    child.Top = top;
            } ) );
        }
        catch { }
    }

    /// <summary>
    /// Función ajusta la altura de MDIChild sobre el MDIParent.
    /// </summary>
    /// <param name="MDIParentHeight">Altura del formulario MDIPadre</param>
    /// <param name="MDIChildHeight">Altura del formulario MDIHijo</param>
    /// <param name="diferencia_minima">Diferencia mínima que deberá existir entre ambos formularios</param>
    public static int AjustarMDIChildMDIParent( int MDIParentHeight, int MDIChildHeight, int diferencia_minima = 75 ) {
        // The return value is an amount to adjust by, not a final height. A result of 0 means no
        // change. For example, parent 500, child 450 and minimum 75 give a difference of 50 and
        // return 25. Parent 500 and child 600 return 75 + 100 = 175. When the gap is already at
        // least the minimum, it returns 0.
        int nuevoHeight = 0;
        // Si alto de padre es mayor que el hijo,
        if( MDIParentHeight >= MDIChildHeight ) {
            // Se calcula la diferencia entre ambos
            int diferencia = MDIParentHeight - MDIChildHeight;
            // Si la diferencia es menor a la mínima aceptada...
            if( diferencia_minima > diferencia )
                // Se ajusta el tamaño del MDIChild
                nuevoHeight = diferencia_minima - diferencia;
        } // fin si alto de padre es mayor
        // Si el padre es mas pequeño que el hijo,
        else if( MDIChildHeight > MDIParentHeight ) {
            // Calculo la diferencia
            int diferencia = MDIChildHeight - MDIParentHeight;
            // Se aumenta el tamaño del MDIChild
            nuevoHeight = diferencia_minima + diferencia;
        } // fin si el padre es mas pequeño que el hijo
        return nuevoHeight;
    }

    public static void MoverControles( List<Control> controles, int x = 0, int y = 0 ) {
        foreach( Control c in controles )
            MoverControl( c, x, y );
    }

    public static void MoverControl( Control control, int x = 0, int y = 0 ) {
        // x and y are offsets added to the current location, not absolute coordinates.
        control.Location = new Point( control.Location.X + x, control.Location.Y + y );
    }

    public static void TabStopControles( List<Control> controles, bool estado ) {
        foreach( Control control in controles )
            control.TabStop = estado;
    }

    public static void doShow( Object objeto ) {
        // Like setearCursor, this acts only on an object whose runtime type is exactly Form.
        if( objeto.GetType( ).ToString( ).Equals( "System.Windows.Forms.Form" ) ) {
            Form form = (Form)objeto;
            try {
                Object resultado = form.Invoke( new MethodInvoker( () => form.Show( ) ) );
            } catch { }
        }
    }

    public static void doFocus( Object objeto ) {
        if( objeto.GetType( ).ToString( ).Equals( "System.Windows.Forms.Form" ) ) {
            Form form = (Form)objeto;
            try {
                Object resultado = form.Invoke( new MethodInvoker( () => form.Focus() ) );
            } catch { }
        }
    }
    #endregion

    #region CONTROLES DIRECTORIO
    /// <summary>
    /// Compruebo si un directorio existe y, en caso de que no exista
    /// debo comprobar si es que tengo acceso de escritura en ese directorio.
    /// </summary>
    public static Boolean ComprobarDirectorio( String ruta_directorio ) {
        Boolean directorioCreado = false;
        if( Directory.Exists( ruta_directorio ) ) {
            directorioCreado = true;
        }
        else {
            // Primero compruebo si puedo crear el directorio
            try {
                // A failed creation is swallowed. The second Exists check below decides the
                // result, so a missing path that cannot be created returns false.
                DirectoryInfo di = Directory.CreateDirectory(ruta_directorio);
            }
            catch { }

            if( Directory.Exists( ruta_directorio ) ) {
                directorioCreado = true;
            }
        }
        return directorioCreado;
    }
    #endregion

    #region INTERACCION CLAVES REGISTRO
    /// <summary>
    /// Función exporta un archivo específico.
    /// </summary>
    /// <param name="strKey">KEY a exportar</param>
    /// <param name="filepath">Ruta de exportación</param>
    public static void ExportarRegistro( string strKey, string filepath ) {
        try {
            // The process's exit code and output are discarded, so callers cannot tell whether the
            // export succeeded.
            using( Process proc = new Process()) {
                proc.StartInfo.FileName = @"C:\Windows\regedit.exe";
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.CreateNoWindow = true;

                // The quotes keep file paths and key names that contain spaces as single
                // arguments. /e writes the key and its subkeys to the file.
                string[] param = { "/e \"", filepath, "\" \"", strKey, "\"" };
                proc.StartInfo.Arguments = string.Concat( param );

                proc.Start( );
                // The output is read before WaitForExit, so the child process cannot block on a
                // full redirected buffer while this method waits for it.
                string outpt = proc.StandardOutput.ReadToEnd();
                string err = proc.StandardError.ReadToEnd( );
                proc.WaitForExit();
            }
        }
        catch( Exception ) { }
    }

    public static void OcultarFila( ref System.Windows.Forms.DataGridView dgvEmailsEntidad, int rowIndex ) {
        // A row that is current in the currency manager cannot be hidden. Binding is therefore
        // suspended around the change and resumed afterwards.
        System.Windows.Forms.CurrencyManager  currencyManager = (System.Windows.Forms.CurrencyManager)(dgvEmailsEntidad.BindingContext[dgvEmailsEntidad.DataSource, dgvEmailsEntidad.DataMember]);
        currencyManager.SuspendBinding( );
        dgvEmailsEntidad.Rows[rowIndex].Visible = false;
        currencyManager.ResumeBinding( );
    }
    /// <summary>
    /// Función importa un archivo específico.
    /// </summary>
    /// <param name="filepath">Ruta de importación</param>
    public static void ImportarRegistro( string filepath ) {
        try {
            using( Process proc = new Process( ) ) {
                proc.StartInfo.FileName = @"C:\Windows\regedit.exe";
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.CreateNoWindow = true;
                // /s imports the file without the confirmation prompt, since no window is shown to
                // answer it.
                proc.StartInfo.Arguments = String.Concat( "/s \"" , filepath , "\"");

                proc.Start( );
                string outpt = proc.StandardOutput.ReadToEnd( );
                string err = proc.StandardError.ReadToEnd( );
                proc.WaitForExit( );
            }
        }
        catch( Exception ) { }
    }
    #endregion


}
