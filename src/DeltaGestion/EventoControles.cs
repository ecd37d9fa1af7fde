using System;
using System.Reflection;
using System.Windows.Forms;

namespace DeltaGestion
{
    /// <summary>
    /// Lets a worker thread read control values and run code on the thread that owns a control.
    /// A member is found by name, property or field, without regard to case.
    /// </summary>
    public static class EventoControles
    {
        const BindingFlags MIEMBRO = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;

        static object LeerMiembro(object objeto, string nombre)
        {
            Type tipo = objeto.GetType();
            PropertyInfo propiedad = tipo.GetProperty(nombre, MIEMBRO);
            if (propiedad != null)
                return propiedad.GetValue(objeto, null);
            FieldInfo campo = tipo.GetField(nombre, MIEMBRO);
            if (campo != null)
                return campo.GetValue(objeto);
            throw new MissingMemberException(tipo.Name, nombre);
        }

        static object Leer(Control control, string nombre)
        {
            if (control.InvokeRequired)
                return control.Invoke(new Func<object>(() => LeerMiembro(control, nombre)));
            return LeerMiembro(control, nombre);
        }

        /// <summary>
        /// Reads the member of the control into destino, converted to its type; a null value
        /// leaves destino as it was.
        /// </summary>
        public static void Invocar<T>(ref T destino, Control control, string nombre)
        {
            object valor = Leer(control, nombre);
            if (valor == null)
                return;
            if (valor is T)
                destino = (T)valor;
            else if (typeof(T) == typeof(string))
                destino = (T)(object)valor.ToString();
            else
                destino = (T)Convert.ChangeType(valor, typeof(T));
        }

        /// <summary>
        /// The member of the control as text, or porDefecto when it is null.
        /// </summary>
        public static string Invocar(Control control, string nombre, string porDefecto)
        {
            object valor = Leer(control, nombre);
            return valor == null ? porDefecto : valor.ToString();
        }

        /// <summary>
        /// Runs the method on the control's thread and waits for it to end.
        /// </summary>
        public static void InvocarMetodo(Control control, MethodInvoker metodo)
        {
            if (control.InvokeRequired)
                control.Invoke(metodo);
            else
                metodo();
        }
    }
}
