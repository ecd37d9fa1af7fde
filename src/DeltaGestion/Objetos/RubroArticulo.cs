/*
 * Models an article category that can sit in a tree through Rubro_Padre and Rubros_Hijos.
 * Constructors pick a key (id, name, code or subcategory id) and pass the instance to
 * RubroArticuloNegocio.CargarRubroArticulo, optionally with its children. Id 0 stands for no
 * category, named "<Ninguno>".
 */
using System;
using System.Collections.Generic;
using DeltaGestion.Negocio;

namespace DeltaGestion.Objetos
{
    public class RubroArticulo
    {
        /// <summary>
        /// Every other constructor chains here, so each instance starts with no parent and an
        /// empty, non-null child list.
        /// </summary>
        public RubroArticulo() 
        {
            Rubro_Padre = null;
            Rubros_Hijos = new List<RubroArticulo>();
        }

        /// <summary>
        /// Children load by default here. For example, id 7 loads by Id, and if the load leaves Id
        /// at 0 the instance becomes the no-category entry. Id 0 becomes that entry without a
        /// lookup, and a negative id only sets Id.
        /// </summary>
        public RubroArticulo(short id, bool cargarHijos = true)
            : this()
        {
            Id = id;
            if (id > 0)
            {
                RubroArticulo Rubro_Cargado = RubroArticuloNegocio.CargarRubroArticulo(this, RubroArticuloNegocio.Cargar.Id, cargarHijos);
                if (Id == 0)
                {
                    setearSinRubro();
                    return;
                }
            }
            else if (id == 0)
            {
                setearSinRubro();
            }
      
        }

        /// <summary>
        /// Without a CargarPor choice, only the name is set. Blank or null text sets nothing in
        /// every branch. For eSubrubro, text "15" loads id 15, while "abc" or "0" loads nothing.
        /// </summary>
        public RubroArticulo(string nombre, CargarPor CargarPor = CargarPor.NoCargar, bool cargarHijos = false)
            : this()
        {
            switch (CargarPor)
            {
                case CargarPor.NoCargar:
                    if (nombre != null && nombre.Trim() != "")
                        Nombre = nombre;
                    break;
                case CargarPor.Nombre:
                    if (nombre != null && nombre.Trim() != "")
                    {
                        Nombre = nombre;
                        RubroArticulo Cargar_rubro = RubroArticuloNegocio.CargarRubroArticulo(this, RubroArticuloNegocio.Cargar.Nombre, cargarHijos);
                    }
                    break;
                case CargarPor.Codigo:
                    if (nombre != null && nombre.Trim() != "")
                    {
                        Codigo = nombre;
                        RubroArticulo Cargar_rubro = RubroArticuloNegocio.CargarRubroArticulo(this, RubroArticuloNegocio.Cargar.Codigo, cargarHijos);
                    }
                    break;
                case CargarPor.eSubrubro:
                    // The text is the id of a subcategory, itself a category row.
                    short id_subrubro;
                    if (short.TryParse(nombre, out id_subrubro) && id_subrubro > 0)
                    {
                        Id = id_subrubro;
                        RubroArticulo Cargar_rubro = RubroArticuloNegocio.CargarRubroArticulo(this, RubroArticuloNegocio.Cargar.Id, cargarHijos);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds an unloaded category from code and name, leaving blank values null.
        /// </summary>
        public RubroArticulo(string codigo, string nombre)
            : this()
        {
            if (!string.IsNullOrWhiteSpace(codigo))
                Codigo = codigo;
            if (!string.IsNullOrWhiteSpace(nombre))
                Nombre = nombre;
        }

        public enum CargarPor
        {
            NoCargar = 0,
            Nombre = 1,
            Codigo = 2,
            eSubrubro = 3
        }

        public short Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public string _nombreListado { get; set; }

        public RubroArticulo Rubro_Padre { get; set; }
        public List<RubroArticulo> Rubros_Hijos { get; set; }

        /// <summary>
        /// Keeps Nombre and _nombreListado equal for the no-category entry.
        /// </summary>
        private void setearSinRubro()
        {
            Nombre = "<Ninguno>";
            _nombreListado = Nombre;
        }

    }
}
