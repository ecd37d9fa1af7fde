namespace DeltaGestion.Negocio
{
    /// <summary>
    /// Column names read by name from the rows of FotografiaArticuloDAO (member name = column name).
    /// </summary>
    public enum ColumnasFotografiaArticulo { id, descripcion, fotografia, checksum }

    /// <summary>
    /// Column names read by name from the rows of MarcaArticuloDAO (member name = column name).
    /// </summary>
    public enum ColumnasMarcaArticulo { id, codigo, nombre, factor_cambio }

    /// <summary>
    /// Column names read by name from the rows of ParametrosAPIDAO (member name = column name).
    /// </summary>
    public enum ColumnasParametrosAPI { id, usuario, clave, token, endpoint_productivo, endpoint_alternativo, sinc_entidades, sinc_articulos, sinc_facturas, sinc_recibos }
}
