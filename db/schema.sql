-- Schema of the tables and views that the program's SQL reads or writes (MariaDB 10.11, InnoDB, utf8mb4).
-- Load into an empty base:  mariadb <base> < schema.sql   (no database name is named here).
-- Every statement is CREATE ... IF NOT EXISTS / CREATE OR REPLACE VIEW, so a second load changes nothing.
--
-- Conventions, taken from how the code writes and reads the columns:
--  * ids are INT (the code reads them with (int), Convert.ToInt16/32 and last_insert_id());
--  * flags are TINYINT(1) (written as "0"/"1", read with Convert.ToBoolean);
--  * amounts and quantities are DECIMAL (read with (decimal) and Convert.ToDecimal);
--  * columns are NULL-able: the query builder turns an empty value into NULL.
--  * Where two parts of the code name the same value differently, the name the code WRITES is the
--    stored column and the name another part only READS is a VIRTUAL column computed from it
--    ("alias of ..." in the comments), so both parts see the same data.

SET NAMES utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Company settings (ParametrosEmpresaDAO writes, ParametrosEmpresaNegocio reads other names)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS `parametros_empresa` (
  `id_empresa` INT NOT NULL AUTO_INCREMENT,
  `cuit` BIGINT NULL,
  `inscripcion` INT NULL,
  `rsocial` VARCHAR(255) NULL,
  `inicio_actividades` DATETIME NULL,
  `ingresos_brutos` VARCHAR(50) NULL,
  `fantasia` VARCHAR(255) NULL,
  `domicilio` VARCHAR(255) NULL,
  `localidad` VARCHAR(100) NULL,
  `provincia` VARCHAR(100) NULL,
  `pais` INT NULL,
  `decimales_n` SMALLINT NULL,
  `decimales_p` SMALLINT NULL,
  `id_pventa_defecto` SMALLINT NULL,
  `ultimo_respaldo_automatico` DATETIME NULL,
  `ultimo_respaldo_manual` DATETIME NULL,
  `ultima_fecha_correlatividad` DATETIME NULL,
  `reescribir_mysql_dump` TINYINT(1) NULL,
  `no_confirmar_recibo_automatico` TINYINT(1) NULL,
  `no_seleccionar_cond_venta_presupuesto` TINYINT(1) NULL,
  `no_seleccionar_cond_venta_factura` TINYINT(1) NULL,
  `ultima_fecha_sistema` DATETIME NULL,
  `pais_ean` SMALLINT NULL,
  `prefijo_ean` SMALLINT NULL,
  `que_imprime_afip` SMALLINT NULL,
  `detalle_que_imprime` VARCHAR(255) NULL,
  `presupuesto_dias` SMALLINT NULL,
  `presupuesto_reserva_stock` TINYINT(1) NULL,
  `presup_imprime_reserv_stock` TINYINT(1) NULL,
  `presup_imprime_codigo_cliente` TINYINT(1) NULL,
  `presup_imprime_telefono_cliente` TINYINT(1) NULL,
  `presup_imprime_unidades` TINYINT(1) NULL,
  `campo_sin_nombre` VARCHAR(255) NULL,
  `imprimir_duplicado_pr` TINYINT(1) NULL,
  `imprimir_triplicado_pr` TINYINT(1) NULL,
  `imprimir_cuadruplicado_pr` TINYINT(1) NULL,
  `presup_imprime_duplicado_mitad_A4` TINYINT(1) NULL,
  `factura_imprime_codigo_cliente` TINYINT(1) NULL,
  `factura_imprime_telefono_cliente` TINYINT(1) NULL,
  `factura_imprime_unidades` TINYINT(1) NULL,
  `remito_imprime_codigo_cliente` TINYINT(1) NULL,
  `remito_imprime_telefono_cliente` TINYINT(1) NULL,
  `remito_elimina_pr_imputado` TINYINT(1) NULL,
  `documentos_imprimir_marca` TINYINT(1) NULL,
  `factura_imprimir_medio_pago` TINYINT(1) NULL,
  `documentos_imprimir_descuento_gral` TINYINT(1) NULL,
  `rg_5003` TINYINT(1) NULL,
  `rg_5614` TINYINT(1) NULL,
  `verificar_domicilio_cuit` TINYINT(1) NULL,
  `libro_iva_por_totales` TINYINT(1) NULL,
  `nombre_lista_maestra` VARCHAR(100) NULL,
  `facturacion_recurrentes_automatica` TINYINT(1) NULL,
  `PRNCopia1_Titulo` VARCHAR(100) NULL,
  `PRNCopia2_Titulo` VARCHAR(100) NULL,
  `PRNCopia3_Titulo` VARCHAR(100) NULL,
  `PRNCopia4_Titulo` VARCHAR(100) NULL,
  `percibe_iva` TINYINT(1) NULL,
  -- left to the database when ParametrosEmpresaDAO.Insertar(valores_defecto: true)
  `percepcion_iva_21` DECIMAL(20,6) NULL DEFAULT 0,
  `percepcion_iva_105` DECIMAL(20,6) NULL DEFAULT 0,
  `percepcion_iva_min` DECIMAL(20,6) NULL DEFAULT 0,
  `uif_validar_monto` TINYINT(1) NULL,
  `uif_monto` DECIMAL(20,6) NULL,
  `uif_cant_ventas` SMALLINT NULL,
  `uif_cant_dias` SMALLINT NULL,
  `template_email_factura` TEXT NULL,
  `template_email_factura_servicio` TEXT NULL,
  `template_email_notacredito` TEXT NULL,
  `template_email_recibo` TEXT NULL,
  `no_recuperar_documentos_electronicos_faltantes` TINYINT(1) NULL,
  `presupuestos_imprimir_vencimiento` TINYINT(1) NULL,
  -- read only by ParametrosEmpresaNegocio, written by nothing
  `monto_maximo_sin_cuit_fiscal` DECIMAL(20,6) NULL,
  `monto_maximo_sin_cuit_electronica` DECIMAL(20,6) NULL,
  -- names ParametrosEmpresaNegocio reads, aliases of the columns ParametrosEmpresaDAO writes
  `id` INT AS (`id_empresa`) VIRTUAL,
  `razon_social` VARCHAR(255) AS (`rsocial`) VIRTUAL,
  `closed_at` INT AS (`inscripcion`) VIRTUAL,
  `opened_at` DATETIME AS (`inicio_actividades`) VIRTUAL,
  `ingBrutos` VARCHAR(50) AS (`ingresos_brutos`) VIRTUAL,
  `dectCant` SMALLINT AS (`decimales_n`) VIRTUAL,
  `dectPreUn` SMALLINT AS (`decimales_p`) VIRTUAL,
  `pVentaDefecto` SMALLINT AS (`id_pventa_defecto`) VIRTUAL,
  `ultimo_respaldo_correlatividad` DATETIME AS (`ultima_fecha_correlatividad`) VIRTUAL,
  `reescribir_mysqldump` TINYINT(1) AS (`reescribir_mysql_dump`) VIRTUAL,
  `codigo_pais` SMALLINT AS (`pais_ean`) VIRTUAL,
  `usa_reservas_de_stock` TINYINT(1) AS (`presupuesto_reserva_stock`) VIRTUAL,
  `imprime_reservas_de_stock` TINYINT(1) AS (`presup_imprime_reserv_stock`) VIRTUAL,
  `presupuestos_imprimir_codigo_cliente` TINYINT(1) AS (`presup_imprime_codigo_cliente`) VIRTUAL,
  `presupuestos_imprimir_telefono_cliente` TINYINT(1) AS (`presup_imprime_telefono_cliente`) VIRTUAL,
  `presupuestos_imprimir_unidades` TINYINT(1) AS (`presup_imprime_unidades`) VIRTUAL,
  `presupuestos_imprimir_duplicado_mita_a4` TINYINT(1) AS (`presup_imprime_duplicado_mitad_A4`) VIRTUAL,
  `imprimir_cuadriplicado_pr` TINYINT(1) AS (`imprimir_cuadruplicado_pr`) VIRTUAL,
  `facturas_imprimir_codigo_cliente` TINYINT(1) AS (`factura_imprime_codigo_cliente`) VIRTUAL,
  `facturas_imprimir_telefono_cliente` TINYINT(1) AS (`factura_imprime_telefono_cliente`) VIRTUAL,
  `facturas_imprimir_unidades` TINYINT(1) AS (`factura_imprime_unidades`) VIRTUAL,
  `remitos_imprimir_codigo_cliente` TINYINT(1) AS (`remito_imprime_codigo_cliente`) VIRTUAL,
  `remitos_imprimir_telefono_cliente` TINYINT(1) AS (`remito_imprime_telefono_cliente`) VIRTUAL,
  `prn_copia1_titulo` VARCHAR(100) AS (`PRNCopia1_Titulo`) VIRTUAL,
  `prn_copia2_titulo` VARCHAR(100) AS (`PRNCopia2_Titulo`) VIRTUAL,
  `prn_copia3_titulo` VARCHAR(100) AS (`PRNCopia3_Titulo`) VIRTUAL,
  `prn_copia4_titulo` VARCHAR(100) AS (`PRNCopia4_Titulo`) VIRTUAL,
  PRIMARY KEY (`id_empresa`),
  KEY `ix_parametros_empresa_cuit` (`cuit`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Users, terminals, background tasks
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS `usuarios` (
  `uss_id` INT NOT NULL AUTO_INCREMENT,
  `empresa_id` INT NULL,
  `uss_nombre` VARCHAR(100) NULL,
  `uss_apellido` VARCHAR(100) NULL,
  `uss_usuario` VARCHAR(100) NULL,
  `uss_password` VARCHAR(255) NULL,
  `uss_nivel` SMALLINT NULL,
  -- names ArticuloDAO.Busquedas joins on (operaciones.id_usuario = usuarios.id, usuarios.valor)
  `id` INT AS (`uss_id`) VIRTUAL,
  `valor` VARCHAR(100) AS (`uss_usuario`) VIRTUAL,
  PRIMARY KEY (`uss_id`),
  KEY `ix_usuarios_empresa` (`empresa_id`, `uss_usuario`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- TerminalDAO works only through the view v_terminales, whose id is terminales.id.
CREATE TABLE IF NOT EXISTS `terminales` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `identificador_sistema` VARCHAR(255) NULL,
  `id_usuario_sistema` SMALLINT NULL,
  `nombre_red` VARCHAR(255) NULL,
  `usuario_windows` VARCHAR(255) NULL,
  `ultima_vez` DATETIME NULL,
  `sistema_activo` TINYINT(1) NULL,
  -- names TerminalNegocio reads
  `Te_ID` INT AS (`id`) VIRTUAL,
  `Te_IdentificadorSistema` VARCHAR(255) AS (`identificador_sistema`) VIRTUAL,
  `Te_US_ID` SMALLINT AS (`id_usuario_sistema`) VIRTUAL,
  `Te_NombreRed` VARCHAR(255) AS (`nombre_red`) VIRTUAL,
  `Te_UsuarioWindows` VARCHAR(255) AS (`usuario_windows`) VIRTUAL,
  `Te_UltimaVez` DATETIME AS (`ultima_vez`) VIRTUAL,
  `Te_SistemaActivo` TINYINT(1) AS (`sistema_activo`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_terminales_identificador` (`identificador_sistema`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Updatable (and insertable) view: one base table, each column referenced once.
CREATE OR REPLACE SQL SECURITY INVOKER VIEW `v_terminales` AS
  SELECT `id`, `identificador_sistema`, `id_usuario_sistema`, `nombre_red`, `usuario_windows`,
         `ultima_vez`, `sistema_activo`,
         `Te_ID`, `Te_IdentificadorSistema`, `Te_US_ID`, `Te_NombreRed`, `Te_UsuarioWindows`,
         `Te_UltimaVez`, `Te_SistemaActivo`
  FROM `terminales`;

CREATE TABLE IF NOT EXISTS `threads_concurrentes` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `fecha` DATETIME NULL,
  `tarea` VARCHAR(100) NULL,
  `iniciador` VARCHAR(255) NULL,
  `id_usuario` INT NULL,
  `parametro_1` VARCHAR(255) NULL,
  `parametro_2` VARCHAR(255) NULL,
  `estado` SMALLINT NULL,
  `log` TEXT NULL,
  -- read only by ThreadsConcurrentesNegocio.Guardado, written by nothing
  `usuario_windows` VARCHAR(255) NULL,
  `resultado` TEXT NULL,
  `parametro1` VARCHAR(255) AS (`parametro_1`) VIRTUAL,
  `parametro2` VARCHAR(255) AS (`parametro_2`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_threads_tarea` (`tarea`, `estado`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Branches, points of sale, printed numbers
-- ---------------------------------------------------------------------------------------------
-- SucursalDAO takes its table and column names from hidden strings; the columns below are the ones
-- its insert map fills (company id, CUIT, number, name) plus `valor`, which ArticuloDAO.Busquedas shows.
CREATE TABLE IF NOT EXISTS `sucursales` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `cuit` BIGINT NULL,
  `numero` INT NULL,
  `nombre` VARCHAR(255) NULL,
  `valor` VARCHAR(255) AS (`nombre`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_sucursales_empresa` (`id_empresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `punto_venta` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `id_sucursal` INT NULL,
  `numero` INT NULL,
  `tipo_emision` SMALLINT NULL,
  `id_impresora_fiscal` SMALLINT NULL,
  `ultima_zeta` DATE NULL,
  `clave_electronica` VARCHAR(255) NULL,
  `id_modelo_electronica` SMALLINT NULL,
  `host_ip` VARCHAR(100) NULL,
  `host_puerto` INT NULL,
  `modelo_impresora` INT NULL,
  `imprimir_duplicado` TINYINT(1) NULL,
  `copias_extras` SMALLINT NULL,
  `fantasia_doble_ancho` TINYINT(1) NULL,
  `forzar_cierre_z` TINYINT(1) NULL,
  `imprime_unidad` TINYINT(1) NULL,
  `normaliza_items` TINYINT(1) NULL,
  `oculta_descuento_item` TINYINT(1) NULL,
  `oculta_iva_item` TINYINT(1) NULL,
  `nombre_fantasia` VARCHAR(255) NULL,
  `linea_domicilio` VARCHAR(255) NULL,
  `linea_encabezado1` VARCHAR(255) NULL,
  `linea_encabezado2` VARCHAR(255) NULL,
  `linea_saldo_pendiente` VARCHAR(255) NULL,
  `linea_cola1` VARCHAR(255) NULL,
  `linea_cola2` VARCHAR(255) NULL,
  `qr_url` VARCHAR(255) NULL,
  `email` VARCHAR(255) NULL,
  `logo` LONGBLOB NULL,
  `activo` TINYINT(1) NULL,
  `ultimo_informe_semanal` DATE NULL,
  `email_modo_prueba` VARCHAR(255) NULL,
  `hubo_cambios` TINYINT(1) NULL,
  `usa_certificado_propio` TINYINT(1) NULL,
  `certificado_afip_crt` LONGBLOB NULL,
  `certificado_afip_key` LONGBLOB NULL,
  `certificado_afip_p12` LONGBLOB NULL,
  PRIMARY KEY (`id`),
  KEY `ix_punto_venta_empresa` (`id_empresa`, `id_sucursal`, `numero`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `impresos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_punto_venta` INT NULL,
  `tipodocum` SMALLINT NULL,
  `letra` VARCHAR(2) NULL,
  `numero` INT NULL,
  PRIMARY KEY (`id`),
  KEY `ix_impresos_pv` (`id_punto_venta`, `tipodocum`, `letra`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Customers / suppliers and what hangs on them
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS `entidades` (
  `Id` INT NOT NULL AUTO_INCREMENT,
  `Id_empresa` INT NULL,
  `Codigo` VARCHAR(50) NULL,
  -- the CUIT as the text of its digits (Gestion.Utiles.CuitToNString)
  `Cuit` VARCHAR(64) NULL,
  `Tipo_inscripcion` TINYINT NULL,
  `Rsocial` VARCHAR(255) NULL,
  `Fantasia` VARCHAR(255) NULL,
  `Domicilio` VARCHAR(255) NULL,
  `Cod_post` VARCHAR(20) NULL,
  `Localidad` VARCHAR(100) NULL,
  `Zona` VARCHAR(100) NULL,
  `Id_provincia` SMALLINT NULL,
  `Id_pais` SMALLINT NULL,
  `Email` VARCHAR(255) NULL,
  `Id_representante` SMALLINT NULL,
  `Fecha_ingreso` DATETIME NULL,
  `Id_condicion_venta` SMALLINT NULL,
  `Id_lista_precio` INT NULL,
  `Descuento` DECIMAL(20,6) NULL,
  `Saldo` DECIMAL(20,6) NULL,
  `Facturacion_recurrentes_automatica` TINYINT(1) NULL,
  `Uif_ingresos_declarados` DECIMAL(20,6) NULL,
  `Uif_datos` TEXT NULL,
  `Uif_datos_recolectados` TINYINT(1) NULL,
  `Activo` TINYINT(1) NULL,
  `Observaciones` TEXT NULL,
  `Excluir_listado_deuda_pendiente` TINYINT(1) NULL,
  `Factor_cambio` DECIMAL(20,8) NULL,
  `Excluir_retencion_ganancias` TINYINT(1) NULL,
  `Excluir_retencion_ganancias_hasta` DATETIME NULL,
  `Excluir_percepcion_iva` TINYINT(1) NULL,
  `Excluir_percepcion_iva_hasta` DATETIME NULL,
  `Eliminado` TINYINT(1) NULL,
  `Fecha_insercion` DATETIME NULL DEFAULT CURRENT_TIMESTAMP,
  `Fecha_ultima_sinc_API` DATETIME NULL,
  `Sinc_API` TINYINT(1) NULL,
  `Fecha_ultima_modificacion` DATETIME NULL,
  `Id_clase` SMALLINT NULL,
  PRIMARY KEY (`Id`),
  KEY `ix_entidades_empresa_codigo` (`Id_empresa`, `Codigo`),
  KEY `ix_entidades_empresa_cuit` (`Id_empresa`, `Cuit`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Read only, in EntidadDAO.CargarEntidadesConMovimientosNoAsociados (LEFT JOIN movimientos).
CREATE TABLE IF NOT EXISTS `movimientos` (
  `Id` INT NOT NULL AUTO_INCREMENT,
  `Id_entidad` INT NULL,
  `eliminado` TINYINT(1) NULL,
  PRIMARY KEY (`Id`),
  KEY `ix_movimientos_entidad` (`Id_entidad`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Scratch table: EntidadDAO.EliminarTodasLasEntidades drops and re-creates it with this shape.
CREATE TABLE IF NOT EXISTS `ppp_temporal_tabla_asociar_xml` (
  `id` INT(10) NOT NULL AUTO_INCREMENT,
  `nfname` VARCHAR(255) NOT NULL,
  `r` VARCHAR(255) NOT NULL,
  `a` VARCHAR(255) NOT NULL,
  `ni` VARCHAR(255) NOT NULL,
  `nr` VARCHAR(255) NOT NULL,
  `fecha` VARCHAR(255) NOT NULL,
  `t` VARCHAR(255) NOT NULL,
  `pv` VARCHAR(255) NOT NULL,
  `n` VARCHAR(255) NOT NULL,
  `ti` VARCHAR(255) NOT NULL,
  `ng` VARCHAR(255) NOT NULL,
  `nc` VARCHAR(255) NOT NULL,
  `ai` VARCHAR(255) NOT NULL,
  `nm` VARCHAR(255) NOT NULL,
  `Id_entidad` INT(10) NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `representantes` (
  -- SMALLINT: RepresentanteNegocio reads the id as a boxed short.
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `codigo` VARCHAR(50) NULL,
  `nombre` VARCHAR(255) NULL,
  `comision` DECIMAL(20,6) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_representantes_empresa` (`id_empresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- TransporteDAO's table and column names are hidden strings; the names below are the ones
-- TransporteNegocio reads back (Id, Codigo, Cuit, Rsocial, ..., Cod_Pcia, Cod_Pais, Telefonos).
CREATE TABLE IF NOT EXISTS `transportes` (
  `Id` INT NOT NULL AUTO_INCREMENT,
  `Id_empresa` INT NULL,
  `Codigo` VARCHAR(50) NULL,
  `Cuit` BIGINT NULL,
  `Rsocial` VARCHAR(255) NULL,
  `Fantasia` VARCHAR(255) NULL,
  `Domicilio` VARCHAR(255) NULL,
  `Cod_post` VARCHAR(20) NULL,
  `Localidad` VARCHAR(100) NULL,
  `Zona` VARCHAR(100) NULL,
  `Cod_Pcia` SMALLINT NULL,
  `Provincia` VARCHAR(100) NULL,
  `Cod_Pais` SMALLINT NULL,
  `Telefonos` VARCHAR(255) NULL,
  `Email` VARCHAR(255) NULL,
  `Observaciones` TEXT NULL,
  PRIMARY KEY (`Id`),
  KEY `ix_transportes_empresa` (`Id_empresa`, `Codigo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- IIBB tax roll (PadronIIBBDAO; also a multi-row INSERT INTO Padron).
CREATE TABLE IF NOT EXISTS `Padron` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_provincia` SMALLINT NULL,
  `tipo_padron` VARCHAR(10) NULL,
  `fecha_publicacion` DATE NULL,
  `vigencia_desde` DATE NULL,
  `vigencia_hasta` DATE NULL,
  `cuit` BIGINT NULL,
  `tipo_inscripcion` VARCHAR(10) NULL,
  `alta` TINYINT(1) NULL,
  `cambio_alicuota` TINYINT(1) NULL,
  `alicuota` DECIMAL(10,4) NULL,
  `numero_grupo` INT NULL,
  PRIMARY KEY (`id`),
  KEY `ix_padron_cuit` (`cuit`, `tipo_padron`, `id_provincia`),
  KEY `ix_padron_publicacion` (`id_provincia`, `tipo_padron`, `fecha_publicacion`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- E-mail queue (EmailDAO writes the db.Email column names; EmailNegocio reads the Cod*/Email_* names).
CREATE TABLE IF NOT EXISTS `emails` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_documento` INT NULL,
  `destino` VARCHAR(1000) NULL,
  `asunto` VARCHAR(255) NULL,
  `mensaje` TEXT NULL,
  `ruta_adjunto` VARCHAR(1000) NULL,
  `envia_destinos_entidad` TINYINT(1) NULL,
  `estado` SMALLINT NULL,
  `CodEmail` INT AS (`id`) VIRTUAL,
  `CodDocumento` INT AS (`id_documento`) VIRTUAL,
  `EmailDestino` VARCHAR(1000) AS (`destino`) VIRTUAL,
  `Email_Asunto` VARCHAR(255) AS (`asunto`) VIRTUAL,
  `Email_Mensaje` TEXT AS (`mensaje`) VIRTUAL,
  `Email_RutaAdjunto` VARCHAR(1000) AS (`ruta_adjunto`) VIRTUAL,
  `Email_EnviaDestinoEntidad` TINYINT(1) AS (`envia_destinos_entidad`) VIRTUAL,
  `Email_Estado` SMALLINT AS (`estado`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_emails_estado` (`estado`),
  KEY `ix_emails_documento` (`id_documento`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Look-up tables of TablasGeneralesDAO (columns: what it writes and TablasGeneralesNegocio reads).
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS `paises` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `codigo` VARCHAR(10) NULL,
  `nombre` VARCHAR(100) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `provincias` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `id_pais` SMALLINT NULL,
  `codigo` VARCHAR(10) NULL,
  `jurisdiccion` VARCHAR(10) NULL,
  `nombre` VARCHAR(100) NULL,
  `porcentaje_iibb` DECIMAL(10,4) NULL,
  `alicuota_p` DECIMAL(10,4) NULL,
  `alicuota_r` DECIMAL(10,4) NULL,
  `monto_minimo_p` DECIMAL(20,6) NULL,
  `monto_minimo_r` DECIMAL(20,6) NULL,
  `es_agente` TINYINT(1) NULL,
  `codigo_AFIP` SMALLINT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `localidades` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_provincia` SMALLINT NULL,
  `cp` VARCHAR(20) NULL,
  `nombre` VARCHAR(100) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_localidades_provincia` (`id_provincia`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `condiciones_venta` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `nombre` VARCHAR(100) NULL,
  `dias` SMALLINT NULL,
  `recibo_automatico` TINYINT(1) NULL,
  `id_relacion_cuenta_medio_pago` SMALLINT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `medios_pago` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `nombre` VARCHAR(100) NULL,
  `puede_pagar` TINYINT(1) NULL,
  `puede_cobrar` TINYINT(1) NULL,
  `tipo` SMALLINT NULL,
  `id_asociado` SMALLINT NULL,
  `id_relacion_cuenta_empresa` SMALLINT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `unidades_medida` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `codigo` VARCHAR(10) NULL,
  `nombre` VARCHAR(100) NULL,
  `factor` DECIMAL(20,6) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `tipos_telefono` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `nombre` VARCHAR(100) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `entidades_telefonos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_entidad` INT NULL,
  `id_tipo` SMALLINT NULL,
  `contacto` VARCHAR(255) NULL,
  `numero` VARCHAR(100) NULL,
  `principal` TINYINT(1) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_entidades_telefonos_entidad` (`id_entidad`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `entidades_emails` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_entidad` INT NULL,
  `nombre` VARCHAR(255) NULL,
  `email` VARCHAR(255) NULL,
  `tipo_destinatario` SMALLINT NULL,
  `recibe_facturas` TINYINT(1) NULL,
  `recibe_reclamo_deuda` TINYINT(1) NULL,
  `recibe_ordenes_compra` TINYINT(1) NULL,
  `recibe_ordenes_pago` TINYINT(1) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_entidades_emails_entidad` (`id_entidad`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- VAT rates: ArticuloDAO.CodigosBarra/.PorProveedor (iva, descripcion, valor, id_empresa, id_sucursal) and
-- TablasGeneralesNegocio (nombre, porcentaje, subtipo, identificacion_interna, orden).
CREATE TABLE IF NOT EXISTS `ivas` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `id_sucursal` INT NULL,
  `nombre` VARCHAR(100) NULL,
  `porcentaje` DECIMAL(10,4) NULL,
  `subtipo` VARCHAR(50) NULL,
  `identificacion_interna` VARCHAR(50) NULL,
  `orden` SMALLINT NULL,
  `iva` DECIMAL(10,4) AS (`porcentaje`) VIRTUAL,
  `valor` DECIMAL(10,4) AS (`porcentaje`) VIRTUAL,
  `descripcion` VARCHAR(100) AS (`nombre`) VIRTUAL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Currencies: TablasGeneralesNegocio (codigo, nombre, factor, autoactualizar) and
-- ArticuloDAO.CodigosBarra/.PorProveedor/.MovimientosStock (id_empresa, id_sucursal, valor, simbolo, cotizacion).
CREATE TABLE IF NOT EXISTS `monedas` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `id_sucursal` INT NULL,
  `codigo` VARCHAR(10) NULL,
  `nombre` VARCHAR(100) NULL,
  `simbolo` VARCHAR(10) NULL,
  `factor` DECIMAL(20,6) NULL,
  `autoactualizar` TINYINT(1) NULL,
  `valor` DECIMAL(20,6) AS (`factor`) VIRTUAL,
  `cotizacion` DECIMAL(20,6) AS (`factor`) VIRTUAL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Price lists: TablasGeneralesNegocio and ArticuloDAO.CargarTodos (id_lista, decimales, id_empresa, id_sucursal).
CREATE TABLE IF NOT EXISTS `listas_precios` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_lista` INT NULL,
  `id_empresa` INT NULL,
  `id_sucursal` INT NULL,
  `nombre` VARCHAR(100) NULL,
  `es_promocional` TINYINT(1) NULL,
  `es_manual` TINYINT(1) NULL,
  `precio_base` SMALLINT NULL,
  `recargo` DECIMAL(20,6) NULL,
  `descuento` DECIMAL(20,6) NULL,
  `tecla` VARCHAR(20) NULL,
  `precio_fijo` DECIMAL(20,6) NULL,
  `decimales` SMALLINT NULL,
  -- ArticuloDAO.PreciosManuales (CargarConListasPreciosManuales, aliases lp / jlp / llp)
  `desde` DATETIME NULL,
  `hasta` DATETIME NULL,
  `principal` TINYINT(1) NULL,
  `activa` TINYINT(1) NULL,
  `combinable` TINYINT(1) NULL,
  `id_lista_padre` INT NULL,
  `id_alicuota` INT NULL,
  `id_persona` INT NULL,
  `id_articulo` INT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ArticuloDAO.CodigosBarra joins listas_productos (Id_empresa, Id_sucursal, Id_lista, Estado = 'A').
CREATE TABLE IF NOT EXISTS `listas_productos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `Id_empresa` INT NULL,
  `Id_sucursal` INT NULL,
  `Id_lista` INT NULL,
  `Estado` CHAR(1) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Rates of a price list and of an article in a list (ArticuloDAO.PreciosManuales joins them as al / aa;
-- table names DAODB.tAlicuota / DAODB.tAlicuotaArticulo).
CREATE TABLE IF NOT EXISTS `alicuotas_listas` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `decimal_resultado` TINYINT(1) NULL,
  `cantidad_decimales` SMALLINT NULL,
  `cantidad_decimales_complementarios` SMALLINT NULL,
  `activo` TINYINT(1) NULL,
  `estado` SMALLINT NULL,
  `id_cliente_final` INT NULL,
  `id_formula_stock` INT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `alicuotas_articulos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_nivel` INT NULL,
  `id_lista_precio` INT NULL,
  `id_articulo` INT NULL,
  `porcentaje` DECIMAL(10,4) NULL,
  `piso` DECIMAL(20,6) NULL,
  `decimal_resultado` TINYINT(1) NULL,
  `cantidad_decimales` SMALLINT NULL,
  `cantidad_decimales_complementarios` SMALLINT NULL,
  `activo` TINYINT(1) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_alicuotas_articulos_lista` (`id_lista_precio`, `id_articulo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Articles. ArticuloDAO takes most table names from TablasEnBase.HandlerTablas;
-- the names here are the ones TablasEnBase.HandlerTablas gives.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS `articulos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `id_sucursal` INT NULL,
  `codigo` VARCHAR(50) NULL,
  `descripcion` VARCHAR(255) NULL,
  -- ArticuloDAO.cs writes rubro_id / moneda_id / marca_id / iva_id ...
  `rubro_id` INT NULL,
  `moneda_id` SMALLINT NULL,
  `marca_id` INT NULL,
  `iva_id` SMALLINT NULL,
  `costo_promedio` DECIMAL(20,6) NULL,
  `imp_internos_monto` DECIMAL(20,6) NULL,
  `imp_internos_es_porcentual` TINYINT(1) NULL,
  `precio_venta` DECIMAL(20,6) NULL,
  `precio_final` DECIMAL(20,6) NULL,
  `peso` DECIMAL(20,6) NULL,
  `controla_stock` TINYINT(1) NULL,
  `stock_minimo` DECIMAL(20,6) NULL,
  `ultimo_precio` DATETIME NULL,
  `codigo_plu` VARCHAR(50) NULL,
  `es_pesable` TINYINT(1) NULL,
  `observaciones` TEXT NULL,
  `referencia_deposito` VARCHAR(255) NULL,
  -- ... ArticuloDAO.CargarTodos/.CodigosBarra/.PorProveedor/.Actualizaciones/.MovimientosStock and ArticuloDAO.Eliminacion write or filter these names
  `id_rubro` INT NULL,
  `id_marca` INT NULL,
  `id_moneda` SMALLINT NULL,
  `id_iva` SMALLINT NULL,
  `id_iva_venta` SMALLINT NULL,
  `id_iva_compra` SMALLINT NULL,
  `es_aplica_iva` TINYINT(1) NULL,
  `id_categoria` INT NULL,
  `marca` INT NULL,
  `id_marca_articulo` INT NULL,
  `iva` DECIMAL(10,4) NULL,
  `costo` DECIMAL(20,6) NULL,
  `costo_unitario` DECIMAL(20,6) NULL,
  `precio_compra` DECIMAL(20,6) NULL,
  `stock_actual` DECIMAL(20,6) NULL,
  `stock_prometido` DECIMAL(20,6) NULL,
  `desea_stock` TINYINT(1) NULL,
  `Maneja_stock` CHAR(1) NULL,
  `cod_rapido` TINYINT(1) NULL DEFAULT 0,
  `dia` DATETIME NULL,
  `cod_barras` VARCHAR(100) NULL,
  -- ArticuloDAO.Campos CargarTodosBusqueda: active flag, and company/branch under its names (alias of id_empresa / id_sucursal)
  `ttun_activo` TINYINT(1) NULL DEFAULT 1,
  `idarticulo` INT AS (`id`) VIRTUAL,
  `ttusv_empresas_ttuv_id` INT AS (`id_empresa`) VIRTUAL,
  `ttusv_sucursales_ttuu_id` INT AS (`id_sucursal`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_articulos_empresa_codigo` (`id_empresa`, `codigo`),
  KEY `ix_articulos_plu` (`codigo_plu`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- RubroArticuloDAO counts "pe_articulos"; it is the same data as articulos.
CREATE OR REPLACE SQL SECURITY INVOKER VIEW `pe_articulos` AS SELECT * FROM `articulos`;

CREATE TABLE IF NOT EXISTS `articulos_stock` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `id_sucursal` INT NULL,
  `articulo_id` INT NULL,
  `ultimo_stock` DECIMAL(20,6) NULL,
  `fecha` DATETIME NULL,
  `stock` DECIMAL(20,6) NULL,
  `Id_doc` INT NULL,
  -- ArticuloDAO.Campos stock-movement quantities
  `ttusv_entrada` DECIMAL(20,6) NULL,
  `ttusv_salida` DECIMAL(20,6) NULL,
  `id_articulo` INT AS (`articulo_id`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_articulos_stock_articulo` (`articulo_id`),
  KEY `ix_articulos_stock_empresa` (`id_empresa`, `id_sucursal`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Units of an article (ArticuloDAO.Campos campos_update_insert_unidades_medida, ArticuloDAO.MovimientosStock/.Asociaciones).
CREATE TABLE IF NOT EXISTS `articulos_unidades` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `ttun_articulos_ttun_codigo` INT NULL,
  `ttun_tipounidadmedida_ttun_id` SMALLINT NULL,
  `ttun_factor` DECIMAL(20,6) NULL,
  `ttun_recargo` DECIMAL(20,6) NULL,
  `ttun_descuento` DECIMAL(20,6) NULL,
  `id_articulo` INT AS (`ttun_articulos_ttun_codigo`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_articulos_unidades_articulo` (`ttun_articulos_ttun_codigo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Suppliers of an article (ArticuloDAO.Campos campos_update_insert_proveedores, ArticuloDAO.MovimientosStock/.Asociaciones).
CREATE TABLE IF NOT EXISTS `articulos_proveedores` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `ttun_articulos_ttun_codigo` INT NULL,
  `ttup_proveedores_ttup_id` INT NULL,
  `ttun_intcodprov` VARCHAR(50) NULL,
  `ttun_precio` DECIMAL(20,6) NULL,
  `ttun_bonificacion` DECIMAL(20,6) NULL,
  `id_articulo` INT AS (`ttun_articulos_ttun_codigo`) VIRTUAL,
  `id_proveedor` INT AS (`ttup_proveedores_ttup_id`) VIRTUAL,
  `codigo` VARCHAR(50) AS (`ttun_intcodprov`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_articulos_proveedores_articulo` (`ttun_articulos_ttun_codigo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Per-article price of a list (TablasGeneralesDAO writes it; ArticuloDAO.Eliminacion deletes by id_articulo).
CREATE TABLE IF NOT EXISTS `articulos_precios_manuales` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_articulo` INT NULL,
  `id_precio_lista` INT NULL,
  `nombre` VARCHAR(100) NULL,
  `es_promocional` TINYINT(1) NULL,
  `es_manual` TINYINT(1) NULL,
  `precio_base` SMALLINT NULL,
  `recargo` DECIMAL(20,6) NULL,
  `descuento` DECIMAL(20,6) NULL,
  `tecla` VARCHAR(20) NULL,
  `precio_fijo` DECIMAL(20,6) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_apm_articulo` (`id_articulo`, `id_precio_lista`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `articulos_barcodes` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_articulo` INT NULL,
  `Id_empresa` INT NULL,
  `Id_sucursal` INT NULL,
  `barcode` VARCHAR(100) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_articulos_barcodes_articulo` (`id_articulo`),
  KEY `ix_articulos_barcodes_barcode` (`barcode`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `marcas_articulos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `Id_empresa` INT NULL,
  `Id_sucursal` INT NULL,
  `descripcion` VARCHAR(255) NULL,
  `activo` TINYINT(1) NULL DEFAULT 1,
  `marca` VARCHAR(255) AS (`descripcion`) VIRTUAL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `rubros_articulos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `Id_empresa` INT NULL,
  `Id_sucursal` INT NULL,
  `descripcion` VARCHAR(255) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Categories tree (RubroArticuloDAO).
CREATE TABLE IF NOT EXISTS `r_rubros_articulos` (
  `id_rubro` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `nro_rubro_padre` INT NULL,
  `codigo_rubro` VARCHAR(50) NULL,
  `nombre_rubro` VARCHAR(255) NULL,
  PRIMARY KEY (`id_rubro`),
  KEY `ix_r_rubros_empresa` (`id_empresa`, `nro_rubro_padre`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Brands (MarcaArticuloDAO).
CREATE TABLE IF NOT EXISTS `marcas` (
  `Id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `Codigo` VARCHAR(50) NULL,
  `Nombre` VARCHAR(255) NULL,
  `Factor_cambio` DECIMAL(20,8) NULL,
  PRIMARY KEY (`Id`),
  KEY `ix_marcas_empresa` (`id_empresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Barcodes (CodigoBarrasArticuloDAO).
CREATE TABLE IF NOT EXISTS `codigosbarras` (
  `codbarid` INT NOT NULL AUTO_INCREMENT,
  `articuloid` INT NULL,
  `barras` VARCHAR(100) NULL,
  -- names CodigoBarrasArticuloNegocio reads
  `id` INT AS (`codbarid`) VIRTUAL,
  `codigo` VARCHAR(100) AS (`barras`) VIRTUAL,
  `fk_articulo` INT AS (`articuloid`) VIRTUAL,
  PRIMARY KEY (`codbarid`),
  KEY `ix_codigosbarras_barras` (`barras`),
  KEY `ix_codigosbarras_articulo` (`articuloid`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `fotografia_articulo` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `id_articulo` INT NULL,
  `fotografia` LONGBLOB NULL,
  `descripcion` VARCHAR(255) NULL,
  `checksum` VARCHAR(100) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_fotografia_articulo` (`id_empresa`, `id_articulo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Scales (BalanzaDAO).
CREATE TABLE IF NOT EXISTS `balanza` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `marca` VARCHAR(100) NULL,
  `modelo` VARCHAR(100) NULL,
  `identificacion` VARCHAR(100) NULL,
  `mascara_barcode` VARCHAR(100) NULL,
  `barcode_gramos` TINYINT(1) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Supplier discounts (ArticuloDAO.MovimientosStock joins descuento D on id_proveedor).
CREATE TABLE IF NOT EXISTS `descuento` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_proveedor` INT NULL,
  `nombre` VARCHAR(100) NULL,
  `descuento` DECIMAL(20,6) NULL,
  `porcentual` TINYINT(1) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Stock movements listing (ArticuloDAO.Busquedas): operaciones_stock JOIN operaciones, clientes,
-- proveedores, sucursales (origen/destino), depositos, usuarios, tipos_operacion.
CREATE TABLE IF NOT EXISTS `tipos_operacion` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `nombre` VARCHAR(100) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `operaciones` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_tipo_operacion` INT NULL,
  `codigo` VARCHAR(50) NULL,
  `id_cliente` INT NULL,
  `id_proveedor` INT NULL,
  `id_sucursal_origen` INT NULL,
  `id_sucursal_destino` INT NULL,
  `id_deposito` INT NULL,
  `id_usuario` INT NULL,
  `descripcion` VARCHAR(255) NULL,
  `comentarios` TEXT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `operaciones_stock` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_operacion` INT NULL,
  `id_articulo` INT NULL,
  `fecha_hora` DATETIME NULL,
  `stock_ingreso` DECIMAL(20,6) NULL,
  `stock_egreso` DECIMAL(20,6) NULL,
  `precio_ingreso` DECIMAL(20,6) NULL,
  `precio_egreso` DECIMAL(20,6) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_operaciones_stock_articulo` (`id_articulo`, `fecha_hora`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `clientes` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `valor` VARCHAR(255) NULL,
  `descripcion` VARCHAR(255) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `proveedores` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `valor` VARCHAR(255) NULL,
  `nombre` VARCHAR(255) NULL,
  `descripcion` VARCHAR(255) NULL,
  `rubro` VARCHAR(255) NULL,
  -- ArticuloDAO.PreciosManuales (alias fors)
  `formula_stock` VARCHAR(255) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `depositos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `valor` VARCHAR(255) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Third naming scheme (ArticuloDAO.Campos raw price-list SELECT over ttun_/ttuq_/ttup_/ttuw_ tables).
CREATE TABLE IF NOT EXISTS `ttun_articulo` (
  `ttun_codigo` INT NOT NULL AUTO_INCREMENT,
  `ttun_descripcion` VARCHAR(255) NULL,
  `ttun_rubro` INT NULL,
  `ttun_impuesto` INT NULL,
  PRIMARY KEY (`ttun_codigo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `ttuq_rubro` (
  `ttuq_id` INT NOT NULL AUTO_INCREMENT,
  `ttuq_impuesto` INT NULL,
  PRIMARY KEY (`ttuq_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `ttup_precios` (
  `ttup_id` INT NOT NULL AUTO_INCREMENT,
  `ttup_articulos_ttun_codigo` INT NULL,
  `ttup_listaprecio_ttup_id` INT NULL,
  `ttup_precio` DECIMAL(20,6) NULL,
  PRIMARY KEY (`ttup_id`),
  KEY `ix_ttup_articulo` (`ttup_articulos_ttun_codigo`, `ttup_listaprecio_ttup_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `ttuw_impuestos` (
  `ttuw_codigo` INT NOT NULL AUTO_INCREMENT,
  `ttuw_impuestos_ttuw_id` INT NULL,
  PRIMARY KEY (`ttuw_codigo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `ttuw_imp_detalle` (
  `ttuw_id` INT NOT NULL AUTO_INCREMENT,
  `ttuw_impuestos_ttuw_id` INT NULL,
  `ttuw_tipo_ttuw_id` INT NULL,
  `ttuw_imp_detalle_ttuw_id` INT NULL,
  `ttuw_porcentaje` DECIMAL(10,4) NULL,
  PRIMARY KEY (`ttuw_id`),
  KEY `ix_ttuw_imp_detalle` (`ttuw_impuestos_ttuw_id`, `ttuw_tipo_ttuw_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Documents. DocumentoDAO.Campos writes the first block (and DocumentoDAO.Actualizaciones / DocumentoDAO.Relaciones
-- update it); the later blocks are the names the other DocumentoDAO parts (.Busquedas, .Relacionados, .Consultas, .Conteos)
-- filter, order or read by.
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS `documentos` (
  `Id` INT NOT NULL AUTO_INCREMENT,
  `Id_esperado` INT NULL,
  `Id_empresa` INT NULL,
  `Tipo_docum` SMALLINT NULL,
  `Regimen` SMALLINT NULL,
  `Id_documento_padre` INT NULL,
  `Concepto_AFIP_FE` SMALLINT NULL,
  `Letra` VARCHAR(2) NULL,
  `Punto_venta` INT NULL,
  `Punto_venta_numero` INT NULL,
  `Impreso` INT NULL,
  `Impreso_manual` VARCHAR(50) NULL,
  `Servicio_desde` DATE NULL,
  `Servicio_hasta` DATE NULL,
  `Servicio_vto` DATE NULL,
  `Cae` BIGINT NULL,
  `Cae_vto` DATE NULL,
  `Cae_barras` VARCHAR(100) NULL,
  `Cae_verificador` SMALLINT NULL,
  `Id_entidad` INT NULL,
  `Entidad_cuit` BIGINT NULL,
  `Entidad_rsocial` VARCHAR(255) NULL,
  `Entidad_domicilio` VARCHAR(255) NULL,
  `Entidad_cpostal` VARCHAR(20) NULL,
  `Entidad_iva` VARCHAR(50) NULL,
  `Condicion_venta` VARCHAR(100) NULL,
  `Fecha` DATETIME NULL,
  `Fecha_imputacion` DATETIME NULL,
  `Iva_discriminado` TINYINT(1) NULL,
  `Gravado` DECIMAL(20,6) NULL,
  `No_gravado` DECIMAL(20,6) NULL,
  `Exento` DECIMAL(20,6) NULL,
  `Subtotal` DECIMAL(20,6) NULL,
  `Subtotal_neto` DECIMAL(20,6) NULL,
  `Descuento` DECIMAL(20,6) NULL,
  `Recargo` DECIMAL(20,6) NULL,
  `Iva` DECIMAL(20,6) NULL,
  `Percepciones` DECIMAL(20,6) NULL,
  `Impuestos_internos` DECIMAL(20,6) NULL,
  `Total` DECIMAL(20,6) NULL,
  `Peso` DECIMAL(20,6) NULL,
  `Transporte_rsocial` VARCHAR(255) NULL,
  `Transporte_cuit` BIGINT NULL,
  `Transporte_domicilio` VARCHAR(255) NULL,
  `Pendiente` DECIMAL(20,6) NULL,
  `Dolar_sistema` DECIMAL(20,6) NULL,
  `Anulado` TINYINT(1) NULL,
  `Carga_manual` TINYINT(1) NULL,
  `Carga_automatica` TINYINT(1) NULL,
  `Imputaciones_externas_json` TEXT NULL,
  `Es_prueba` TINYINT NULL,
  `Rg_5003` TINYINT NULL,
  `Rg_5614` TINYINT NULL,
  `Afecta_stock` TINYINT(1) NULL,
  `Vencimiento` DATETIME NULL,
  `Ultimo_reclamo` DATETIME NULL,
  `Cbu_informado` VARCHAR(30) NULL,
  `Observacion` TEXT NULL,
  `Remito` VARCHAR(50) NULL,
  `Id_sucursal` INT NULL,
  `Fecha_creacion` DATETIME NULL,
  `Id_servicio_recurrente` INT NULL,
  `Id_usuario` INT NULL,
  `Usuario_nombre` VARCHAR(100) NULL,
  `Id_supervisor` INT NULL,
  `Supervisor_nombre` VARCHAR(100) NULL,
  -- written by DocumentoDAO.Relaciones SetearEstadoRespaldo
  `respaldo_estado` SMALLINT NULL,
  -- read (byte[]) by DocumentoNegocio.CompletarDatosDocumento
  `codigo_barras` BLOB NULL,
  -- DocumentoDAO.Busquedas names
  `presupuesto` TINYINT NULL,
  `presupuestonum` INT NULL,
  `nrodocum` INT NULL,
  `tipodocum` SMALLINT AS (`Tipo_docum`) VIRTUAL,
  `ent_cuit` BIGINT AS (`Entidad_cuit`) VIRTUAL,
  `condvta` VARCHAR(100) AS (`Condicion_venta`) VIRTUAL,
  `fechahora` DATETIME AS (`Fecha`) VIRTUAL,
  -- DocumentoDAO.Relacionados names
  `id_documento` INT AS (`Id`) VIRTUAL,
  `id_tipo_doc` SMALLINT AS (`Tipo_docum`) VIRTUAL,
  `id_punto_venta` INT AS (`Punto_venta`) VIRTUAL,
  `numero` INT AS (`Impreso`) VIRTUAL,
  `fecha_cae_vto` DATE AS (`Cae_vto`) VIRTUAL,
  `entidad_apellido_razon` VARCHAR(255) AS (`Entidad_rsocial`) VIRTUAL,
  `entidad_condicion_fiscal` VARCHAR(50) AS (`Entidad_iva`) VIRTUAL,
  `entidad_forma_de_pago` VARCHAR(100) AS (`Condicion_venta`) VIRTUAL,
  `saldo` DECIMAL(20,6) AS (`Pendiente`) VIRTUAL,
  `observaciones` TEXT AS (`Observacion`) VIRTUAL,
  `regimen_documento` SMALLINT AS (`Regimen`) VIRTUAL,
  `estado_respaldo` SMALLINT AS (`respaldo_estado`) VIRTUAL,
  `fecha_saldo` DATETIME NULL,
  `id_tercero_entidad` INT NULL,
  `impuesto_debcred_iva` DECIMAL(20,6) NULL,
  `estado_doc` VARCHAR(20) NULL,
  `observaciones2` TEXT NULL,
  `aut_lote` VARCHAR(50) NULL,
  `aut_codigo` VARCHAR(50) NULL,
  `aut_descripcion` VARCHAR(255) NULL,
  `aut_ci_cn` VARCHAR(50) NULL,
  `aut_nombre` VARCHAR(255) NULL,
  `aut_plan` VARCHAR(50) NULL,
  `aut_autorizacion` VARCHAR(50) NULL,
  -- DocumentoDAO.Consultas names
  `tipo_documento` SMALLINT AS (`Tipo_docum`) VIRTUAL,
  `numero_comprobante` INT AS (`Impreso`) VIRTUAL,
  `fecha_emision` DATETIME AS (`Fecha`) VIRTUAL,
  `razon_social` VARCHAR(255) AS (`Entidad_rsocial`) VIRTUAL,
  `cuit` BIGINT AS (`Entidad_cuit`) VIRTUAL,
  `domicilio` VARCHAR(255) AS (`Entidad_domicilio`) VIRTUAL,
  `condicion_iva` VARCHAR(50) AS (`Entidad_iva`) VIRTUAL,
  `cod_postal` VARCHAR(20) AS (`Entidad_cpostal`) VIRTUAL,
  `usuario` VARCHAR(100) AS (`Usuario_nombre`) VIRTUAL,
  `id_usuario_sistema` INT AS (`Id_usuario`) VIRTUAL,
  `total_final` DECIMAL(20,6) AS (`Total`) VIRTUAL,
  `saldo_pendiente` DECIMAL(20,6) AS (`Pendiente`) VIRTUAL,
  `nota_comentario` TEXT AS (`Observacion`) VIRTUAL,
  `vencimiento_cae` DATE AS (`Cae_vto`) VIRTUAL,
  `nombre_fantasia` VARCHAR(255) NULL,
  `id_localidad` INT NULL,
  `localidad` VARCHAR(100) NULL,
  `id_provincia` SMALLINT NULL,
  `provincia` VARCHAR(100) NULL,
  `id_pais` SMALLINT NULL,
  `usuario_sistema` VARCHAR(100) NULL,
  `total_costo` DECIMAL(20,6) NULL,
  `id_estado` SMALLINT NULL,
  `estado` VARCHAR(50) NULL,
  `es_nota_debito` TINYINT(1) NULL,
  `es_nota_credito` TINYINT(1) NULL,
  `id_entrega` INT NULL,
  `id_plantilla` INT NULL,
  -- DocumentoDAO.Conteos name
  `fecha_fiscal` DATETIME NULL,
  -- DocumentoNegocio reads registro["Supervisor"]
  `Supervisor` VARCHAR(100) AS (`Supervisor_nombre`) VIRTUAL,
  PRIMARY KEY (`Id`),
  KEY `ix_documentos_numeracion` (`Id_empresa`, `Tipo_docum`, `Punto_venta_numero`, `Letra`, `Impreso`),
  KEY `ix_documentos_entidad` (`Id_entidad`),
  KEY `ix_documentos_fecha` (`Fecha`),
  KEY `ix_documentos_cae` (`Cae`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Document types (DocumentoDAO.Busquedas: select tipodocum from tipodocum where es_presupuesto > 0).
CREATE TABLE IF NOT EXISTS `tipodocum` (
  `tipodocum` SMALLINT NOT NULL,
  `nombre` VARCHAR(100) NULL,
  `es_presupuesto` TINYINT NULL DEFAULT 0,
  PRIMARY KEY (`tipodocum`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Joined by DocumentoDAO.PorEntidad (razones_sociales on the entity id, tipos_documento).
CREATE TABLE IF NOT EXISTS `razones_sociales` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `razon_social` VARCHAR(255) NULL,
  `detalle` VARCHAR(255) NULL,
  `cuit` BIGINT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `tipos_documento` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `valor` VARCHAR(50) NULL,
  `descripcion` VARCHAR(255) NULL,
  `situacion_iva` VARCHAR(50) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Parent/child links. DocumentoDAO.CamposPagos writes documento_id / relacion_id / saldo; DocumentoDAO.Relacionados and
-- DocumentoDAO.Relaciones filter and read id_documento_padre / id_documento_hijo.
CREATE TABLE IF NOT EXISTS `relaciones_documento` (
  `id_relacion` INT NOT NULL AUTO_INCREMENT,
  `documento_id` INT NULL,
  `relacion_id` INT NULL,
  `saldo` DECIMAL(20,6) NULL,
  `id_documento_padre` INT AS (`documento_id`) VIRTUAL,
  `id_documento_hijo` INT AS (`relacion_id`) VIRTUAL,
  `id_tipo_doc_padre` SMALLINT NULL,
  `letra_padre` VARCHAR(2) NULL,
  `punto_venta_padre` INT NULL,
  `numero_padre` INT NULL,
  `id_tipo_doc_hijo` SMALLINT NULL,
  `letra_hijo` VARCHAR(2) NULL,
  `punto_venta_hijo` INT NULL,
  `numero_hijo` INT NULL,
  PRIMARY KEY (`id_relacion`),
  KEY `ix_relaciones_padre` (`documento_id`),
  KEY `ix_relaciones_hijo` (`relacion_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `impuestos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `descripcion` VARCHAR(255) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- VAT lines of a document (DocumentoDAO.CamposPagos reads; DocumentoDAO.IVA writes through db.Documentos /
-- db.DocumentosIVA: documento_id, porcentaje, neto, importe).
CREATE TABLE IF NOT EXISTS `documentos_impuestos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `documento_id` INT NULL,
  `impuesto_id` INT NULL,
  `porcentaje` DECIMAL(10,4) NULL,
  `importe` DECIMAL(20,6) NULL,
  `neto` DECIMAL(20,6) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_documentos_impuestos_doc` (`documento_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Items (DocumentoDAO.Asociaciones writes; DocumentoDAO.Detalles reads other names).
CREATE TABLE IF NOT EXISTS `stkt_documentos_items` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_documento` INT NULL,
  `id_articulo` INT NULL,
  `codigo` VARCHAR(50) NULL,
  `descripcion` VARCHAR(1000) NULL,
  `cantidad` DECIMAL(20,6) NULL,
  `id_unidad` SMALLINT NULL,
  `unidad` VARCHAR(50) NULL,
  `unidad_factor` DECIMAL(20,6) NULL,
  `peso` DECIMAL(20,6) NULL,
  `marca` VARCHAR(255) NULL,
  `precio` DECIMAL(20,6) NULL,
  `descuento` DECIMAL(20,6) NULL,
  `iva` DECIMAL(20,6) NULL,
  `impuesto_interno` TINYINT NULL,
  `impuesto_interno_neto` DECIMAL(20,6) NULL,
  `total` DECIMAL(20,6) NULL,
  `trazar_stock` TINYINT NULL,
  `moneda_factor` DECIMAL(20,6) NULL,
  `documento` INT AS (`id_documento`) VIRTUAL,
  `articulo` INT AS (`id_articulo`) VIRTUAL,
  `costo_pactado` DECIMAL(20,6) NULL,
  `desc_recargo_general` DECIMAL(20,6) NULL,
  `categoria` VARCHAR(255) NULL,
  `notas` TEXT NULL,
  `iva_precio` DECIMAL(20,6) NULL,
  `precio_final_cotizacion` DECIMAL(20,6) NULL,
  `precio_final_cotizacion_dolar` DECIMAL(20,6) NULL,
  `usa_dolar` TINYINT(1) NULL,
  `tipo` SMALLINT NULL,
  `bruto` DECIMAL(20,6) NULL,
  `iva_bruto` DECIMAL(20,6) NULL,
  `neto` DECIMAL(20,6) NULL,
  `iva_neto` DECIMAL(20,6) NULL,
  `fiscal` TINYINT(1) NULL,
  `documento_asociado` INT NULL,
  PRIMARY KEY (`id`),
  KEY `ix_items_documento` (`id_documento`),
  KEY `ix_items_articulo` (`id_articulo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Payments (DocumentoDAO.CamposPagos writes; DocumentoDAO.Asociaciones reads other names, qualified documentos_pagos).
CREATE TABLE IF NOT EXISTS `stkt_documentos_pagos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `documento_id` INT NULL,
  `mediopago_id` SMALLINT NULL,
  `cuenta_id` SMALLINT NULL,
  `detalles` VARCHAR(1000) NULL,
  `monto` DECIMAL(20,6) NULL,
  `entidad` VARCHAR(255) NULL,
  `razon_social` VARCHAR(255) NULL,
  `numero` VARCHAR(100) NULL,
  `emision` DATE NULL,
  `vencimiento` DATE NULL,
  `pendiente` DECIMAL(20,6) NULL,
  `emision_local` DATETIME NULL,
  `documentos_imputados` TEXT NULL,
  `id_documento` INT AS (`documento_id`) VIRTUAL,
  `id_medio_pago` SMALLINT AS (`mediopago_id`) VIRTUAL,
  `detalle` VARCHAR(1000) AS (`detalles`) VIRTUAL,
  `neto` DECIMAL(20,6) AS (`monto`) VIRTUAL,
  `fecha` DATE AS (`emision`) VIRTUAL,
  `fecha_prevista` DATE AS (`vencimiento`) VIRTUAL,
  `numero_movimiento` VARCHAR(100) AS (`numero`) VIRTUAL,
  `numero_cuota` SMALLINT NULL,
  `interes` DECIMAL(20,6) NULL,
  `recargo` DECIMAL(20,6) NULL,
  `indice_recargo` DECIMAL(20,6) NULL,
  `ajuste_redondeo` DECIMAL(20,6) NULL,
  -- DocumentoDAO.Asociaciones ObtenerUltimoPagoPorMedioDePago selects the keys of campos_select_pagos
  `ajuste` DECIMAL(20,6) AS (`ajuste_redondeo`) VIRTUAL,
  `nombre` VARCHAR(100) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_pagos_documento` (`documento_id`),
  KEY `ix_pagos_medio` (`mediopago_id`, `emision`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- DocumentoDAO.Asociaciones qualifies the payment columns with "documentos_pagos."
CREATE OR REPLACE SQL SECURITY INVOKER VIEW `documentos_pagos` AS SELECT * FROM `stkt_documentos_pagos`;

CREATE TABLE IF NOT EXISTS `documentos_pagos_tipos` (
  `id` SMALLINT NOT NULL AUTO_INCREMENT,
  `nombre` VARCHAR(100) NULL,
  `controlador` TINYINT(1) NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- DocumentoDAO.Asociaciones also reads vnt_documentos_pagos_tipos.nombre.
CREATE OR REPLACE SQL SECURITY INVOKER VIEW `vnt_documentos_pagos_tipos` AS SELECT * FROM `documentos_pagos_tipos`;

-- Taxes of a document (DocumentoDAO.Asociaciones writes; DocumentoDAO.Detalles reads other names).
CREATE TABLE IF NOT EXISTS `stkt_documentos_tributos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_documento` INT NULL,
  `tipo_tributo` SMALLINT NULL,
  `id_provincia` SMALLINT NULL,
  `porcentaje` DECIMAL(10,4) NULL,
  `base_calculo` DECIMAL(20,6) NULL,
  `valor` DECIMAL(20,6) NULL,
  `documento` INT AS (`id_documento`) VIRTUAL,
  `elemento_asociado` SMALLINT AS (`tipo_tributo`) VIRTUAL,
  `alicuota` DECIMAL(10,4) AS (`porcentaje`) VIRTUAL,
  `base` DECIMAL(20,6) AS (`base_calculo`) VIRTUAL,
  `activo` TINYINT(1) NULL DEFAULT 1,
  `baja_logica` TINYINT(1) NULL DEFAULT 0,
  `estado` SMALLINT NULL,
  `monto_fijo` DECIMAL(20,6) NULL,
  `nombre_tributo` VARCHAR(255) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_tributos_documento` (`id_documento`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `stkt_documentos_trazabilidad` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `fecha_log` DATETIME NULL,
  `id_docum_orig` INT NULL,
  `fecha_docum` DATE NULL,
  `tipo_docum` SMALLINT NULL,
  `id_punto_venta` INT NULL,
  `punto_venta_numero` INT NULL,
  `letra` VARCHAR(2) NULL,
  `impreso` INT NULL,
  `accion` VARCHAR(100) NULL,
  `usuario` VARCHAR(100) NULL,
  `usuario_nombre` VARCHAR(255) NULL,
  `descripcion` TEXT NULL,
  PRIMARY KEY (`id`),
  KEY `ix_trazabilidad_doc` (`id_docum_orig`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- Bank accounts (CuentasDAO writes; CuentasNegocio reads other names)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS `bancos_v2` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_emp` INT NULL,
  `nom_banco` VARCHAR(255) NULL,
  `id_moneda` SMALLINT NULL,
  `tipo_composicion` SMALLINT NULL,
  `cbu` VARCHAR(30) NULL,
  `saldo` DECIMAL(20,6) NULL,
  `puede_pagar` TINYINT(1) NULL,
  `puede_cobrar` TINYINT(1) NULL,
  `id_empresa` INT AS (`id_emp`) VIRTUAL,
  `nombre` VARCHAR(255) AS (`nom_banco`) VIRTUAL,
  `moneda` SMALLINT AS (`id_moneda`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_bancos_v2_empresa` (`id_emp`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `bancos_operacion_v2` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_banco` INT NULL,
  `tipo` SMALLINT NULL,
  `credito` DECIMAL(20,6) NULL,
  `debito` DECIMAL(20,6) NULL,
  `fecha_emision` DATE NULL,
  `fecha_vencimiento` DATE NULL,
  `nro_documento` BIGINT NULL,
  `librador` VARCHAR(255) NULL,
  `punterobanco` VARCHAR(255) NULL,
  `estado` SMALLINT NULL,
  `tipo_composicion` SMALLINT AS (`tipo`) VIRTUAL,
  `fecha_pago` DATE AS (`fecha_vencimiento`) VIRTUAL,
  `numero` BIGINT AS (`nro_documento`) VIRTUAL,
  `banco` VARCHAR(255) AS (`punterobanco`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_bancos_operacion_banco` (`id_banco`, `tipo`, `estado`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `bancos_mediopago_v2` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_banco` INT NULL,
  `id_operacion` SMALLINT NULL,
  `Id_MedioPago` SMALLINT AS (`id_operacion`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_bancos_mediopago_banco` (`id_banco`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ---------------------------------------------------------------------------------------------
-- API settings, recurring services, orders, AFIP tickets
-- ---------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS `tbdl_api_parametros` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `usuario` VARCHAR(255) NULL,
  `clave` VARCHAR(255) NULL,
  `token` TEXT NULL,
  `endpoint_productivo` VARCHAR(500) NULL,
  `endpoint_alternativo` VARCHAR(500) NULL,
  `sinc_entidades` TINYINT(1) NULL,
  `sinc_articulos` TINYINT(1) NULL,
  `sinc_facturas` TINYINT(1) NULL,
  `sinc_recibos` TINYINT(1) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_api_parametros_empresa` (`id_empresa`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `servicios_recurrentes` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `id_entidad` INT NULL,
  `id_lista_precios` INT NULL,
  `nombre` VARCHAR(255) NULL,
  `id_periodicidad_servicio` SMALLINT NULL,
  `id_ciclo_servicio` SMALLINT NULL,
  `mes_vencido` TINYINT(1) NULL,
  `fecha_ultima_factura` DATETIME NULL,
  `ultimo_periodo_hasta` DATETIME NULL,
  `id_ultima_factura` INT NULL,
  `activo` TINYINT(1) NULL,
  -- names ServicioRecurrenteNegocio reads (ID, NOMBRE, ACTIVO ... match case-insensitively)
  `ENTIDAD` INT AS (`id_entidad`) VIRTUAL,
  `PERIODICIDAD` SMALLINT AS (`id_periodicidad_servicio`) VIRTUAL,
  `CICLO_SERVICIO` SMALLINT AS (`id_ciclo_servicio`) VIRTUAL,
  `ULTIMA_FACTURA` INT AS (`id_ultima_factura`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_servicios_recurrentes_empresa` (`id_empresa`, `id_periodicidad_servicio`),
  KEY `ix_servicios_recurrentes_entidad` (`id_entidad`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `servicios_recurrentes_items` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_servicio_recurrente` INT NULL,
  `id_articulo` INT NULL,
  `cantidad` DECIMAL(20,6) NULL,
  `id_unidad_medida` SMALLINT NULL,
  `id_lista_precio` SMALLINT NULL,
  `texto` TEXT NULL,
  `fecha_desde` DATETIME NULL,
  `fecha_hasta` DATETIME NULL,
  `posicion` SMALLINT NULL,
  `nunca_facturado` TINYINT(1) NULL,
  `ITEM_TEXTO` TEXT AS (`texto`) VIRTUAL,
  `ITEM_DESDE` DATETIME AS (`fecha_desde`) VIRTUAL,
  `ITEM_HASTA` DATETIME AS (`fecha_hasta`) VIRTUAL,
  `ITEM_POSICION` SMALLINT AS (`posicion`) VIRTUAL,
  `ITEM_NUNCA_FACTURADO` TINYINT(1) AS (`nunca_facturado`) VIRTUAL,
  PRIMARY KEY (`id`),
  KEY `ix_sri_servicio` (`id_servicio_recurrente`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `pedidos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_empresa` INT NULL,
  `id_importacion` VARCHAR(100) NULL,
  `id_entidad` INT NULL,
  `fecha` DATETIME NULL,
  `impreso` INT NULL,
  `estado` SMALLINT NULL,
  `conserva_precio` TINYINT(1) NULL,
  `conserva_factor_cambio` TINYINT(1) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_pedidos_empresa` (`id_empresa`, `estado`),
  KEY `ix_pedidos_entidad` (`id_entidad`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `pedidos_items` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_pedido` INT NULL,
  `id_articulo` INT NULL,
  `codigo` VARCHAR(50) NULL,
  `descripcion` VARCHAR(1000) NULL,
  `cantidad` DECIMAL(20,6) NULL,
  `precio_unitario` DECIMAL(20,6) NULL,
  `unidad_medida` SMALLINT NULL,
  `iva` DECIMAL(20,6) NULL,
  `impuestos_internos_neto` DECIMAL(20,6) NULL,
  `moneda_factor` DECIMAL(20,6) NULL,
  `entregado` DECIMAL(20,6) NULL,
  PRIMARY KEY (`id`),
  KEY `ix_pedidos_items_pedido` (`id_pedido`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS `pedidos_documentos` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `id_pedido` INT NULL,
  `id_documento` INT NULL,
  PRIMARY KEY (`id`),
  KEY `ix_pedidos_documentos_pedido` (`id_pedido`),
  KEY `ix_pedidos_documentos_documento` (`id_documento`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- WSAA access tickets (ambiente 'PRODUCCIÓN' / 'HOMOLOGACIÓN').
CREATE TABLE IF NOT EXISTS `ticket_afip` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `cuit` BIGINT NULL,
  `webservice` VARCHAR(100) NULL,
  `ambiente` VARCHAR(20) NULL,
  `ticket` MEDIUMTEXT NULL,
  PRIMARY KEY (`id`),
  KEY `ix_ticket_afip` (`cuit`, `webservice`, `ambiente`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
