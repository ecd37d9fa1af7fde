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
        Dictionary<string, List<Dictionary<string, string>>> join_a = joins;
        string tabla_join_a_join = tabla_marcas_articulos;
        List<Dictionary<string, string>> on_a = new List<Dictionary<string, string>>();
        List<Dictionary<string, string>> on_a_join = on_a;
        Dictionary<string, string> on_a_condicion_a = new Dictionary<string, string>();
        on_a_condicion_a.set("marcas_articulos.id", "articulos.id_marca");
        on_a_condicion_a.set("marcas_articulos.Id_empresa", "articulos.Id_empresa");
        on_a_join.add(on_a_condicion_a);
        // on_b points to the same list as on_a, so this second condition dictionary is appended to
        // the brand join's ON list instead of starting a separate join.
        List<Dictionary<string, string>> on_b = on_a;
        Dictionary<string, string> on_b_condicion_b = new Dictionary<string, string>();
        on_b_condicion_b.set("marcas_articulos.Id_sucursal", "articulos.Id_sucursal");
        on_b_condicion_b.set("LENGTH(marcas_articulos.Id_sucursal)", "NULL");
        on_b.add(on_b_condicion_b);
        joins.agregarDiccionarioEnClave(tabla_join_a_join, on_a);

        // rubro
        Dictionary<string, List<Dictionary<string, string>>> join_b = joins;
        string tabla_join_b_join = tabla_rubros_articulos;
        List<Dictionary<string, string>> on_a_1 = new List<Dictionary<string, string>>();
        List<Dictionary<string, string>> on_a_join_1 = on_a_1;
        Dictionary<string, string> on_a_condicion_a_1 = new Dictionary<string, string>();
        on_a_condicion_a_1.set("rubros_articulos.id", "articulos.id_rubro");
        on_a_join_1.add(on_a_condicion_a_1);
        // As with the brand join, on_b_1 and on_c share on_a_1; all three category conditions end
        // up in one ON list.
        List<Dictionary<string, string>> on_b_1 = on_a_1;
        Dictionary<string, string> on_b_condicion_b_1 = new Dictionary<string, string>();
        on_b_condicion_b_1.set("rubros_articulos.Id_empresa", "articulos.Id_empresa");
        on_b_1.add(on_b_condicion_b_1);
        List<Dictionary<string, string>> on_c = on_a_1;
        Dictionary<string, string> on_c_condicion_c = new Dictionary<string, string>();
        on_c_condicion_c.set("rubros_articulos.Id_sucursal", "articulos.Id_sucursal");
        on_c_condicion_c.set("LENGTH(rubros_articulos.Id_sucursal)", "NULL");
        on_c.add(on_c_condicion_c);
        joins.agregarDiccionarioEnClave(tabla_join_b_join, on_a_1);

        //IVA
        Dictionary<string, List<Dictionary<string, string>>> join_iva = joins;
        string tabla_ivas_join = tabla_ivas;
        List<Dictionary<string, string>> on_a_iva = new List<Dictionary<string, string>>();
        List<Dictionary<string, string>> on_a_join_iva = on_a_iva;
        Dictionary<string, string> on_a_condicion_a_iva = new Dictionary<string, string>();
        on_a_condicion_a_iva.set("ivas.iva", "articulos.iva");
        on_a_condicion_a_iva.set("ivas.id_empresa", "articulos.id_empresa");
        on_a_join_iva.add(on_a_condicion_a_iva);
        // on_b_iva is the same list as on_a_iva, so the branch condition joins the VAT ON list.
        // VAT rows are matched on the rate value and company, not on an id.
        List<Dictionary<string, string>> on_b_iva = on_a_iva;
        Dictionary<string, string> on_b_condicion_b_iva = new Dictionary<string, string>();
        on_b_condicion_b_iva.set("LENGTH(ivas.id_sucursal)", "NULL");
        on_b_iva.add(on_b_condicion_b_iva);
        joins.agregarDiccionarioEnClave(tabla_ivas_join, on_a_join_iva);

        //Monedas
        Dictionary<string, List<Dictionary<string, string>>> join_d = joins;
        string tabla_join_d_join = tabla_monedas;
        List<Dictionary<string, string>> on_a_1_1 = new List<Dictionary<string, string>>();
        List<Dictionary<string, string>> on_a_join_1_1 = on_a_1_1;
        Dictionary<string, string> on_a_condicion_a_1_1 = new Dictionary<string, string>();
        on_a_condicion_a_1_1.set("monedas.id", "articulos.id_moneda");
        on_a_condicion_a_1_1.set("monedas.Id_empresa", "articulos.Id_empresa");
        on_a_join_1_1.add(on_a_condicion_a_1_1);
        List<Dictionary<string, string>> on_b_1_1 = on_a_1_1;
        Dictionary<string, string> on_b_condicion_b_1_1 = new Dictionary<string, string>();
        on_b_condicion_b_1_1.set("LENGTH(monedas.Id_sucursal)", "NULL");
        on_b_1_1.add(on_b_condicion_b_1_1);
        joins.agregarDiccionarioEnClave(tabla_join_d_join, on_a_1_1);

        // lista de precios
        Dictionary<string, List<Dictionary<string, string>>> join_c = joins;
        // This is the only join whose table name is a literal and not a class field.
        string tabla_join_c_join = "listas_productos";
        List<Dictionary<string, string>> on_a_2 = new List<Dictionary<string, string>>();
        List<Dictionary<string, string>> on_a_join_2 = on_a_2;
        Dictionary<string, string> on_a_condicion_a_2 = new Dictionary<string, string>();
        on_a_condicion_a_2.set("listas_productos.Id_empresa", "articulos.Id_empresa");
        on_a_join_2.add(on_a_condicion_a_2);
        Dictionary<string, string> on_c_condicion_a_1 = new Dictionary<string, string>();
        on_c_condicion_a_1.set("LENGTH(listas_productos.Id_sucursal)", "NULL");
        on_a_join_2.add(on_c_condicion_a_1);
        Dictionary<string, string> on_c_condicion_a_2 = new Dictionary<string, string>();
        // id_lista is sent as text; with the default 0 the condition asks for price list "0".
        on_c_condicion_a_2.set("listas_productos.Id_lista", id_lista.ToString());
        on_a_join_2.add(on_c_condicion_a_2);
        Dictionary<string, string> on_c_condicion_a_3 = new Dictionary<string, string>();
        on_c_condicion_a_3.set("listas_productos.Estado", "A");
        on_a_join_2.add(on_c_condicion_a_3);
        joins.agregarDiccionarioEnClave(tabla_join_c_join, on_a_2);

        // codigo barras
        Dictionary<string, List<Dictionary<string, string>>> join = joins;
        string tabla_join_join = tabla_codigos_barra;
        List<Dictionary<string, string>> on_a_3 = new List<Dictionary<string, string>>();
        List<Dictionary<string, string>> on_a_join_3 = on_a_3;
        Dictionary<string, string> on_a_condicion_a_3 = new Dictionary<string, string>();
        on_a_condicion_a_3.set("articulos.id", "articulos_barcodes.id_articulo");
        on_a_condicion_a_3.set("articulos.Id_empresa", "articulos_barcodes.Id_empresa");
        on_a_join_3.add(on_a_condicion_a_3);
        // on_b_2 shares on_a_3, so the branch condition is added to the barcode join's ON list.
        List<Dictionary<string, string>> on_b_2 = on_a_3;
        Dictionary<string, string> on_b_condicion_b_2 = new Dictionary<string, string>();
        on_b_condicion_b_2.set("articulos.Id_sucursal", "articulos_barcodes.Id_sucursal");
        on_b_condicion_b_2.set("LENGTH(articulos.Id_sucursal)", "NULL");
        on_b_2.add(on_b_condicion_b_2);
        joins.agregarDiccionarioEnClave(tabla_join_join, on_a_3);

        // armamos query------------------------------------------------------------
        Dictionary<string, string> condiciones = new Dictionary<string, string>();

        condiciones.set("articulos.Id_empresa", Configuracion.Parametros.Id_empresa.ToString());
        // With no active branch, rows are not limited by branch, only by company.
        if (Configuracion.SucursalActiva != null) {
            condiciones.set("articulos.Id_sucursal", Configuracion.SucursalActiva.Id.ToString());
        }

        // stock
        if (solo_con_manejo_de_stock)
        {
            // This filter is added only on request; without it, articles with and without stock
            // handling are both returned.
            condiciones.set("articulos.Maneja_stock", "S");
        }

        Dictionary<string, string> condiciones_and = new Dictionary<string, string>();
        condiciones_and.set("articulos.id_rubro", "NULL");
        condiciones_and.set("articulos.Id_empresa", "NULL");
        condiciones_and.set("articulos.Id_sucursal", "NULL");

        Dictionary<string, string> campos = new Dictionary<string, string>();
        if (campos_seleccion != null && campos_seleccion.Count > 0){
            foreach (string campo in campos_seleccion){
                campos.set(campo, "");
            }
            // The article id and company are added even when the caller picks columns, so every
            // row can still be tied to its article.
            campos.set("articulos.id", "");
            campos.set("articulos.Id_empresa", "");
        }else{
            // This copies campos_select, so the set calls below add columns to this call's
            // dictionary and never to the shared field.
            campos = new Dictionary<string, string>(campos_select);
        }

        // The branch, brand id and category id are added in both cases, whether the caller picked
        // columns or the default set is used.
        campos.set("articulos.Id_sucursal", "");
        campos.set(tabla_defecto + ".id_marca", "");
        campos.set(tabla_defecto + ".id_rubro", "");

        campos.set("LEFT(articulos.Id,1)", "NULL");

        if (calculaIVA){
            // The VAT rate is a percentage. For example, a sale price of 100 with a rate of 21
            // gives ROUND(100 * 1.21, 2) = 121.00.
            campos.set("ROUND(articulos.precio_compra * (1 + (" + tabla_ivas_join + ".iva/100)),2)", "NULL");
            campos.set("ROUND(articulos.precio_venta * (1 + (" + tabla_ivas_join + ".iva/100)),2)", "NULL");
        }else {
            // Without VAT the stored prices are only rounded to two decimals, so both branches
            // return prices at the same precision.
            campos.set("ROUND(articulos.precio_compra,2)", "NULL");
            campos.set("ROUND(articulos.precio_venta,2)", "NULL");
        }

        // By default the rows are grouped per barcode, so an article with several barcodes gives
        // several rows. Grouping by articulos.id gives one row per article.
        string Id_campo_group_by = "articulos_barcodes.barcode";
        if (agruparArticulosMultiplesBarcodes)
        {
            Id_campo_group_by = "articulos.id";
        }

        // The brand, VAT, currency, price list and barcode joins are always kept; only the
        // category join can be dropped, and it is removed after the whole join map has been built.
        if (!incluir_rubros){
            if (joins.ContainsKey(tabla_rubros_articulos)){
                joins.Remove(tabla_rubros_articulos);
            }
        }

        // query
        Point Pd = new Point();
        // An empty Point is passed to ArmarQuery, and only the Tabla of the result is returned.
        return DAODB.sQuery(DAODB.ArmarQuery(DAODB.TipoQuery.SELECT, tabla_defecto, campos, condiciones, condiciones_and, Pd, joins, group_by: Id_campo_group_by)).Tabla;
        }
    }
}
