-- Plain look-up rows a new base needs (load after schema.sql:  mariadb <base> < seed.sql).
-- INSERT IGNORE with fixed ids, so loading it again adds nothing.
-- No company, user, licence or activation data here.

SET NAMES utf8mb4;

-- VAT rates; ids are the AFIP VAT codes (1 no gravado, 2 exento, 3 0%, 4 10.5%, 5 21%, 6 27%, 8 5%, 9 2.5%).
INSERT IGNORE INTO `ivas` (`id`, `nombre`, `porcentaje`, `subtipo`, `orden`) VALUES
  (1, 'No gravado', 0.0000, 'No gravado', 8),
  (2, 'Exento', 0.0000, 'Exento', 7),
  (3, 'IVA 0%', 0.0000, NULL, 6),
  (4, 'IVA 10,5%', 10.5000, NULL, 2),
  (5, 'IVA 21%', 21.0000, NULL, 1),
  (6, 'IVA 27%', 27.0000, NULL, 3),
  (8, 'IVA 5%', 5.0000, NULL, 4),
  (9, 'IVA 2,5%', 2.5000, NULL, 5);

-- Document types: the values of Documento.TipoDocum.
INSERT IGNORE INTO `tipodocum` (`tipodocum`, `nombre`, `es_presupuesto`) VALUES
  (1, 'Factura', 0),
  (2, 'Nota de crédito', 0),
  (3, 'Nota de débito', 0),
  (4, 'Recibo', 0),
  (5, 'Remito', 0),
  (6, 'Presupuesto', 1),
  (7, 'Ingreso de mercadería', 0),
  (8, 'Pedido', 0),
  (9, 'Remito de inventario', 0),
  (11, 'Factura de compra', 0),
  (12, 'Nota de crédito de compra', 0),
  (13, 'Nota de débito de compra', 0),
  (14, 'Orden de pago', 0),
  (15, 'Orden de compra', 0),
  (16, 'Presupuesto de compra', 1),
  (98, 'Ajuste de cuenta (crédito)', 0),
  (99, 'Ajuste de cuenta (débito)', 0);

INSERT IGNORE INTO `paises` (`id`, `codigo`, `nombre`) VALUES
  (1, 'AR', 'Argentina');

-- Provinces: codigo_AFIP is the AFIP province code, jurisdiccion the Convenio Multilateral code.
INSERT IGNORE INTO `provincias` (`id`, `id_pais`, `codigo`, `jurisdiccion`, `nombre`, `codigo_AFIP`) VALUES
  (1, 1, '0', '901', 'Ciudad Autónoma de Buenos Aires', 0),
  (2, 1, '1', '902', 'Buenos Aires', 1),
  (3, 1, '2', '903', 'Catamarca', 2),
  (4, 1, '3', '904', 'Córdoba', 3),
  (5, 1, '4', '905', 'Corrientes', 4),
  (6, 1, '5', '908', 'Entre Ríos', 5),
  (7, 1, '6', '910', 'Jujuy', 6),
  (8, 1, '7', '913', 'Mendoza', 7),
  (9, 1, '8', '912', 'La Rioja', 8),
  (10, 1, '9', '917', 'Salta', 9),
  (11, 1, '10', '918', 'San Juan', 10),
  (12, 1, '11', '919', 'San Luis', 11),
  (13, 1, '12', '921', 'Santa Fe', 12),
  (14, 1, '13', '922', 'Santiago del Estero', 13),
  (15, 1, '14', '924', 'Tucumán', 14),
  (16, 1, '16', '906', 'Chaco', 16),
  (17, 1, '17', '907', 'Chubut', 17),
  (18, 1, '18', '909', 'Formosa', 18),
  (19, 1, '19', '914', 'Misiones', 19),
  (20, 1, '20', '915', 'Neuquén', 20),
  (21, 1, '21', '911', 'La Pampa', 21),
  (22, 1, '22', '916', 'Río Negro', 22),
  (23, 1, '23', '920', 'Santa Cruz', 23),
  (24, 1, '24', '923', 'Tierra del Fuego', 24);

INSERT IGNORE INTO `monedas` (`id`, `codigo`, `nombre`, `simbolo`, `factor`, `autoactualizar`) VALUES
  (1, 'PES', 'Pesos', '$', 1.000000, 0);

INSERT IGNORE INTO `condiciones_venta` (`id`, `nombre`, `dias`, `recibo_automatico`) VALUES
  (1, 'Contado', 0, 1),
  (2, 'Cuenta corriente', 30, 0);

INSERT IGNORE INTO `unidades_medida` (`id`, `codigo`, `nombre`, `factor`) VALUES
  (1, 'UN', 'Unidad', 1.000000);

-- tipo is MedioPago.TipoMedioPago (0 genérico, 22 cheque).
INSERT IGNORE INTO `medios_pago` (`id`, `nombre`, `puede_pagar`, `puede_cobrar`, `tipo`) VALUES
  (1, 'Efectivo', 1, 1, 0),
  (2, 'Cheque', 1, 1, 22);

INSERT IGNORE INTO `tipos_telefono` (`id`, `nombre`) VALUES
  (1, 'Fijo'),
  (2, 'Celular');
