/*
 * Loads articles with their brand, category, VAT rate, currency, price-list row and barcodes,
 * filtered to the current company and, when one is active, the current branch, and returns the
 * result as a DataTable. Each join is a list of condition dictionaries stored in one map under its
 * table name, and WHERE conditions, extra conditions and select fields go into separate
 * dictionaries. All of them go to DAODB.ArmarQuery, whose query DAODB.sQuery runs. The method
 * reads the static Configuracion settings and the class's table-name fields and campos_select.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DeltaGestion.DAO
{
    sealed partial class ArticuloDAO
	{
		//*****************************************************************************
        public static DataTable CargarTodosConBarcode(bool solo_con_manejo_de_stock = false, bool incluir_rubros = true, List<string> campos_seleccion = null, int id_lista = 0, bool agruparArticulosMultiplesBarcodes = false, bool calculaIVA = true) {
        // marca
        Dictionary<string, List<Dictionary<string, string>>> joins = new Dictionary<string, List<Dictionary<string, string>>>();
        // Each join's ON conditions are a list of dictionaries, and one dictionary can hold
        // several column pairs.
        List<Dictionary<string, string>> on_marcas = new List<Dictionary<string, string>>();
        Dictionary<string, string> condicion_marcas = new Dictionary<string, string>();
        condicion_marcas.set("marcas_articulos.id", "articulos.id_marca");
        condicion_marcas.set("marcas_articulos.Id_empresa", "articulos.Id_empresa");
        on_marcas.add(condicion_marcas);
        // This second condition dictionary is appended to the brand join's ON list instead of
        // starting a separate join.
        Dictionary<string, string> condicion_marcas_sucursal = new Dictionary<string, string>();
        condicion_marcas_sucursal.set("marcas_articulos.Id_sucursal", "articulos.Id_sucursal");
        condicion_marcas_sucursal.set("LENGTH(marcas_articulos.Id_sucursal)", "NULL");
        on_marcas.add(condicion_marcas_sucursal);
        // The join map is keyed by table name, so that name is also the key used later to drop the
        // category join.
        joins.agregarDiccionarioEnClave(tabla_marcas_articulos, on_marcas);

        // rubro
        List<Dictionary<string, string>> on_rubros = new List<Dictionary<string, string>>();
        Dictionary<string, string> condicion_rubros = new Dictionary<string, string>();
        condicion_rubros.set("rubros_articulos.id", "articulos.id_rubro");
        on_rubros.add(condicion_rubros);
        // As with the brand join, all three category conditions end up in one ON list.
        Dictionary<string, string> condicion_rubros_empresa = new Dictionary<string, string>();
        condicion_rubros_empresa.set("rubros_articulos.Id_empresa", "articulos.Id_empresa");
        on_rubros.add(condicion_rubros_empresa);
        Dictionary<string, string> condicion_rubros_sucursal = new Dictionary<string, string>();
        condicion_rubros_sucursal.set("rubros_articulos.Id_sucursal", "articulos.Id_sucursal");
        condicion_rubros_sucursal.set("LENGTH(rubros_articulos.Id_sucursal)", "NULL");
        on_rubros.add(condicion_rubros_sucursal);
        joins.agregarDiccionarioEnClave(tabla_rubros_articulos, on_rubros);

        //IVA
        List<Dictionary<string, string>> on_ivas = new List<Dictionary<string, string>>();
        Dictionary<string, string> condicion_ivas = new Dictionary<string, string>();
        // VAT rows have no branch equality here, only the company and rate pair plus the
        // Id_sucursal length entry.
        condicion_ivas.set("ivas.iva", "articulos.iva");
        condicion_ivas.set("ivas.id_empresa", "articulos.id_empresa");
        on_ivas.add(condicion_ivas);
        // The branch condition joins the VAT ON list.
        // VAT rows are matched on the rate value and company, not on an id.
        Dictionary<string, string> condicion_ivas_sucursal = new Dictionary<string, string>();
        condicion_ivas_sucursal.set("LENGTH(ivas.id_sucursal)", "NULL");
        on_ivas.add(condicion_ivas_sucursal);
        joins.agregarDiccionarioEnClave(tabla_ivas, on_ivas);

        //Monedas
        List<Dictionary<string, string>> on_monedas = new List<Dictionary<string, string>>();
        Dictionary<string, string> condicion_monedas = new Dictionary<string, string>();
        condicion_monedas.set("monedas.id", "articulos.id_moneda");
        condicion_monedas.set("monedas.Id_empresa", "articulos.Id_empresa");
        on_monedas.add(condicion_monedas);
        Dictionary<string, string> condicion_monedas_sucursal = new Dictionary<string, string>();
        condicion_monedas_sucursal.set("LENGTH(monedas.Id_sucursal)", "NULL");
        on_monedas.add(condicion_monedas_sucursal);
        joins.agregarDiccionarioEnClave(tabla_monedas, on_monedas);

        // lista de precios
        // This is the only join whose table name is a literal and not a class field.
        string tabla_listas = "listas_productos";
        List<Dictionary<string, string>> on_listas = new List<Dictionary<string, string>>();
        Dictionary<string, string> condicion_listas_empresa = new Dictionary<string, string>();
        condicion_listas_empresa.set("listas_productos.Id_empresa", "articulos.Id_empresa");
        on_listas.add(condicion_listas_empresa);
        Dictionary<string, string> condicion_listas_sucursal = new Dictionary<string, string>();
        condicion_listas_sucursal.set("LENGTH(listas_productos.Id_sucursal)", "NULL");
        on_listas.add(condicion_listas_sucursal);
        Dictionary<string, string> condicion_listas_lista = new Dictionary<string, string>();
        // The list id is written into the join condition as text, so the default id_lista of 0
        // yields the condition value "0".
        condicion_listas_lista.set("listas_productos.Id_lista", id_lista.ToString());
        on_listas.add(condicion_listas_lista);
        Dictionary<string, string> condicion_listas_estado = new Dictionary<string, string>();
        condicion_listas_estado.set("listas_productos.Estado", "A");
        on_listas.add(condicion_listas_estado);
        joins.agregarDiccionarioEnClave(tabla_listas, on_listas);

        // codigo barras
        List<Dictionary<string, string>> on_barcodes = new List<Dictionary<string, string>>();
        Dictionary<string, string> condicion_barcodes = new Dictionary<string, string>();
        // The barcode conditions name articulos first and articulos_barcodes second, the reverse
        // of the other joins.
        condicion_barcodes.set("articulos.id", "articulos_barcodes.id_articulo");
        condicion_barcodes.set("articulos.Id_empresa", "articulos_barcodes.Id_empresa");
        on_barcodes.add(condicion_barcodes);
        // The branch condition is added to the barcode join's ON list.
        Dictionary<string, string> condicion_barcodes_sucursal = new Dictionary<string, string>();
        condicion_barcodes_sucursal.set("articulos.Id_sucursal", "articulos_barcodes.Id_sucursal");
        condicion_barcodes_sucursal.set("LENGTH(articulos.Id_sucursal)", "NULL");
        on_barcodes.add(condicion_barcodes_sucursal);
        joins.agregarDiccionarioEnClave(tabla_codigos_barra, on_barcodes);

        // armamos query------------------------------------------------------------
        Dictionary<string, string> condiciones = new Dictionary<string, string>();

        // The company filter is always added, whatever the arguments.
        condiciones.set("articulos.Id_empresa", Configuracion.Parametros.Id_empresa.ToString());
        // With no active branch there is no branch filter, so articles of every branch of the
        // company can be returned.
        if (Configuracion.SucursalActiva != null) {
            condiciones.set("articulos.Id_sucursal", Configuracion.SucursalActiva.Id.ToString());
        }

        // stock
        if (solo_con_manejo_de_stock)
        {
            // The flag is compared with the literal "S", so only rows whose Maneja_stock holds
            // exactly that value pass.
            condiciones.set("articulos.Maneja_stock", "S");
        }

        // Each of these three columns is paired with the literal "NULL". How the pair is used
        // depends on ArmarQuery.
        Dictionary<string, string> condiciones_and = new Dictionary<string, string>();
        condiciones_and.set("articulos.id_rubro", "NULL");
        condiciones_and.set("articulos.Id_empresa", "NULL");
        condiciones_and.set("articulos.Id_sucursal", "NULL");

        Dictionary<string, string> campos = new Dictionary<string, string>();
        // A null or empty selection list falls back to the full campos_select set.
        if (campos_seleccion != null && campos_seleccion.Count > 0){
            foreach (string campo in campos_seleccion){
                campos.set(campo, "");
            }
            // A custom field list always gets the article id and company id as well, even if the
            // caller left them out.
            campos.set("articulos.id", "");
            campos.set("articulos.Id_empresa", "");
        }else{
            // A new dictionary is built from campos_select, so the later set calls add to this
            // copy and not to the shared field.
            campos = new Dictionary<string, string>(campos_select);
        }

        // These fields are added in both branches above, so branch, brand id and category id are
        // always selected.
        campos.set("articulos.Id_sucursal", "");
        campos.set(tabla_defecto + ".id_marca", "");
        campos.set(tabla_defecto + ".id_rubro", "");

        campos.set("LEFT(articulos.Id,1)", "NULL");

        // With VAT on, each price is multiplied by 1 + rate/100 and rounded to 2 places. For
        // example, a sale price of 100 at a rate of 21 gives ROUND(100 * 1.21, 2) = 121.00. With
        // VAT off, prices are only rounded.
        if (calculaIVA){
            // This expression uses the VAT join's table, so the VAT join must stay in the joins
            // map when calculaIVA is true.
            campos.set("ROUND(articulos.precio_compra * (1 + (" + tabla_ivas + ".iva/100)),2)", "NULL");
            campos.set("ROUND(articulos.precio_venta * (1 + (" + tabla_ivas + ".iva/100)),2)", "NULL");
        }else {
            campos.set("ROUND(articulos.precio_compra,2)", "NULL");
            campos.set("ROUND(articulos.precio_venta,2)", "NULL");
        }

        // By default the rows are grouped by barcode. An article with three barcodes then gives
        // three rows.
        string Id_campo_group_by = "articulos_barcodes.barcode";
        if (agruparArticulosMultiplesBarcodes)
        {
            // Grouping by article id instead collapses that article's three barcodes into one row.
            Id_campo_group_by = "articulos.id";
        }

        // The category join is removed after the field list is built, and the category-id field
        // set earlier stays selected.
        if (!incluir_rubros){
            if (joins.ContainsKey(tabla_rubros_articulos)){
                joins.Remove(tabla_rubros_articulos);
            }
        }

        // query
        Point Pd = new Point();
        // The group-by column goes in as a named argument. The query result's Tabla property is
        // what the caller gets back.
        return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos, condiciones, condiciones_and, Pd, joins, group_by: Id_campo_group_by)).Tabla;
        }
    }
}
