/*
 * Declares the managed view of a COM interface in FiscalPrinterLib, so .NET code can call a native
 * component by its GUID. Strings cross as BSTR, optional arguments and most results as VARIANT in
 * object parameters, bools as VARIANT_BOOL and DateTime as an OLE Automation DATE. Properties such
 * as Puerto, Modelo, Baudios, Reintentos and TiempoDeEspera set values on the object. Methods open
 * and close documents, add items, payments and discounts, and read report counters back through
 * long runs of out parameters. The interface holds no state of its own; every value lives in the
 * COM object that implements it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FiscalPrinterLib
{
	/// <summary>
	/// ComImport with TypeIdentifier makes this an embedded interop type: the CLR treats it as
	/// equivalent to any type with the same GUID, so the GUID must stay as written. No
	/// InterfaceType attribute is given, so the default dual layout applies and early-bound calls
	/// go through vtable slots assigned in declaration order. Moving, inserting or removing a
	/// member shifts every later slot and calls the wrong native method, whatever its DispId says.
	/// </summary>
	[ComImport]
	[Guid("0B7F4106-7895-4D56-B2B0-2B9D06DC204A")]
	[TypeIdentifier]
	public interface IFiscal
	{
		/// <summary>
		/// DispId values are the dispatch identifiers used by late-bound IDispatch callers; they
		/// must equal the component's own numbers, and a property's get and set share one id.
		/// </summary>
		[DispId( 1 )]
		int Puerto { get; set; }

		[DispId( 3 )]
		ModelosDeImpresoras Modelo { get; set; }

		[DispId( 8 )]
		void AbrirComprobanteFiscal([In] DocumentosFiscales Tipo);

		/// <summary>
		/// Copias is an optional input VARIANT. Numero comes back as a boxed VARIANT whose runtime
		/// type is chosen by the component, so convert it rather than casting it to one fixed type.
		/// </summary>
		[DispId( 9 )]
		void CerrarComprobanteFiscal([Optional, MarshalAs( UnmanagedType.Struct )] object Copias, [Optional, MarshalAs( UnmanagedType.Struct )] out object Numero);

		/// <summary>
		/// All five arguments are positional and three are doubles, so passing IVA and
		/// ImpuestosInternos in swapped order compiles cleanly and sends wrong figures.
		/// </summary>
		[DispId( 10 )]
		void ImprimirItem([MarshalAs( UnmanagedType.BStr )] string Descripcion, double Cantidad, double Monto, double IVA, double ImpuestosInternos);

		[DispId( 11 )]
		bool kIVA { get; set; }

		/// <summary>
		/// DescripcionAdicional is an optional input; leaving it out hands the component a
		/// missing-argument VARIANT, not an empty string. RestoPorPagar is out only.
		/// </summary>
		[DispId( 14 )]
		void ImprimirPago([MarshalAs( UnmanagedType.BStr )] string Descripcion, double Monto, [Optional, MarshalAs( UnmanagedType.Struct )] object DescripcionAdicional, [Optional, MarshalAs( UnmanagedType.Struct )] out object RestoPorPagar);

		/// <summary>
		/// Returns 25 out VARIANTs in fixed order; after NumeroZeta the list matches ReporteX slot
		/// for slot, so code reading both can share one position mapping. Every slot has type
		/// object, so swapping two variables compiles and silently reads the wrong counter.
		/// </summary>
		[DispId( 19 )]
		void ReporteZ([Optional, MarshalAs( UnmanagedType.Struct )] out object NumeroZeta, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFCancelados, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDNFHEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDNFEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoDocFiscalBC, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoDocFiscalA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentasDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVADocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpInternosDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPercepcionesDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscriptoDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimaNotaCreditoBC, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimaNotaCreditoA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentasNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpInternosNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPercepcionesNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscriptoNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoRemito, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCCanceladas, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFBCEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFAEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCBCEmitidas, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCAEmitidas);

		/// <summary>
		/// Same 25-slot layout as ReporteZ, with NumeroReporteX in the first slot.
		/// </summary>
		[DispId( 20 )]
		void ReporteX([Optional, MarshalAs( UnmanagedType.Struct )] out object NumeroReporteX, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFCancelados, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDNFHEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDNFEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoDocFiscalBC, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoDocFiscalA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentasDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVADocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpInternosDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPercepcionesDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscriptoDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimaNotaCreditoBC, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimaNotaCreditoA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentasNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpInternosNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPercepcionesNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscriptoNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoRemito, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCCanceladas, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFBCEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFAEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCBCEmitidas, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCAEmitidas);

		[DispId( 26 )]
		bool PrecioBase { get; set; }

		[DispId( 27 )]
		bool ImpuestoInternoFijo { get; set; }

		[DispId( 28 )]
		void Comenzar();

		[DispId( 29 )]
		void Finalizar();

		/// <summary>
		/// TipoDocumento and ResponsabilidadIVA cross as their underlying integers, so the enum
		/// members' numeric values must match what the component expects. Direccion is an optional
		/// VARIANT.
		/// </summary>
		[DispId( 30 )]
		void DatosCliente([MarshalAs( UnmanagedType.BStr )] string Nombre, [MarshalAs( UnmanagedType.BStr )] string NroDocumento, TiposDeDocumento TipoDocumento, TiposDeResponsabilidades ResponsabilidadIVA, [Optional, MarshalAs( UnmanagedType.Struct )] object Direccion);

		[DispId( 32 )]
		void EspecificarPercepcionGlobal([MarshalAs( UnmanagedType.BStr )] string Nombre, double Monto);

		[DispId( 33 )]
		void EspecificarPercepcionPorIVA([MarshalAs( UnmanagedType.BStr )] string Nombre, double Monto, double IVA);

		[DispId( 36 )]
		void TratarDeCancelarTodo();

		[DispId( 43 )]
		void DescuentoGeneral([MarshalAs( UnmanagedType.BStr )] string Descripcion, double Monto, bool EnNegativo);

		/// <summary>
		/// Eight out VARIANTs. FechaIncializacion and FechaIniActividades are typed only as object,
		/// so read them through a conversion, not a direct DateTime cast.
		/// </summary>
		[DispId( 48 )]
		void ObtenerDatosDeInicializacion([Optional, MarshalAs( UnmanagedType.Struct )] out object NroCUIT, [Optional, MarshalAs( UnmanagedType.Struct )] out object RazonSocial, [Optional, MarshalAs( UnmanagedType.Struct )] out object NroSerie, [Optional, MarshalAs( UnmanagedType.Struct )] out object FechaIncializacion, [Optional, MarshalAs( UnmanagedType.Struct )] out object NroPOS, [Optional, MarshalAs( UnmanagedType.Struct )] out object FechaIniActividades, [Optional, MarshalAs( UnmanagedType.Struct )] out object CodIngBrutos, [Optional, MarshalAs( UnmanagedType.Struct )] out object RespIVA);

		[DispId( 49 )]
		void CapacidadRestante([Optional, MarshalAs( UnmanagedType.Struct )] out object TotalCierresZeta, [Optional, MarshalAs( UnmanagedType.Struct )] out object CierreZetaActual);

		[DispId( 50 )]
		void DescuentoUltimoItem([MarshalAs( UnmanagedType.BStr )] string Descripcion, double Monto, bool EnNegativo);

		/// <summary>
		/// DateTime marshals as an OLE Automation DATE, a count of days stored as a double, so
		/// DateTimeKind is not carried across.
		/// </summary>
		[DispId( 55 )]
		DateTime FechaHoraFiscal { get; set; }

		/// <summary>
		/// A C# type can give its indexers only one name, so this indexer, named Encabezado for
		/// COM, is the only one. C# code writes it as fiscal[linea], and the compiler emits
		/// get_Encabezado and set_Encabezado for it.
		/// </summary>
		[IndexerName( "Encabezado" )]
		[DispId( 57 )]
		string this[int Linea]
		{
			[return: MarshalAs( UnmanagedType.BStr )]
			get;
			// [In] keeps the assigned string one-way: it is marshalled to the component and never
			// copied back.
			[param: In]
			[param: MarshalAs( UnmanagedType.BStr )]
			set;
		}

		/// <summary>
		/// Imprime is the only input. The six results return as out VARIANTs in the order listed.
		/// </summary>
		[DispId( 59 )]
		void Subtotal(bool Imprime, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadItemsVendidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentas, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPagado, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscripto, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpuestosInternos);

		/// <summary>
		/// Only a getter is declared, so this value can be read but never assigned from .NET.
		/// </summary>
		[DispId( 62 )]
		int UltimoDocumentoFiscalBC { get; }

		[DispId( 63 )]
		int UltimoDocumentoFiscalA { get; }

		/// <summary>
		/// Valor always travels as a BSTR, whatever setting Parametro selects, so numeric settings
		/// must be formatted as text by the caller.
		/// </summary>
		[DispId( 67 )]
		void ConfigurarControlador([In] ParametrosDeConfiguracion Parametro, [In][MarshalAs( UnmanagedType.BStr )] string Valor);

		/// <summary>
		/// Identificacion is an optional, input-only VARIANT.
		/// </summary>
		[DispId( 72 )]
		void AbrirDNFH(DocumentosNoFiscales Tipo, [In][Optional][MarshalAs( UnmanagedType.Struct )] object Identificacion);

		[DispId( 75 )]
		void ImprimirItemEnCotizacion([In][MarshalAs( UnmanagedType.BStr )] string Detalle);

		[DispId( 76 )]
		void CerrarDNFH([Optional, MarshalAs( UnmanagedType.Struct )] object Copias, [Optional, MarshalAs( UnmanagedType.Struct )] out object Numero);

		[DispId( 78 )]
		void ReimprimirComprobante();

		/// <summary>
		/// The indexer name is already taken by Encabezado, so this line-indexed property is
		/// declared as its raw accessor pair, both under DispId 79, and callers invoke the get_ and
		/// set_ methods directly.
		/// </summary>
		[DispId( 79 )]
		[return: MarshalAs( UnmanagedType.BStr )]
		string get_DocumentoDeReferencia(int Linea);

		[DispId( 79 )]
		void set_DocumentoDeReferencia(int Linea, [In][MarshalAs( UnmanagedType.BStr )] string pVal);

		[DispId( 84 )]
		int Baudios { get; set; }

		/// <summary>
		/// This Puerto is an optional VARIANT argument, separate from the int Puerto property.
		/// </summary>
		[DispId( 85 )]
		void AutodetectarControlador([Optional, MarshalAs( UnmanagedType.Struct )] object Puerto);

		/// <summary>
		/// Numero is the only input. The 17 outs start with FechaZeta and NumeroZeta, then follow
		/// the same run from UltimoDocFiscalBC to UltimoRemito as ReporteZ, without its Cantidad
		/// fields.
		/// </summary>
		[DispId( 86 )]
		void ReporteZIndividualPorNumero(int Numero, [Optional, MarshalAs( UnmanagedType.Struct )] out object FechaZeta, [Optional, MarshalAs( UnmanagedType.Struct )] out object NumeroZeta, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoDocFiscalBC, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoDocFiscalA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentasDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVADocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpInternosDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPercepcionesDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscriptoDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimaNotaCreditoBC, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimaNotaCreditoA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentasNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpInternosNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPercepcionesNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscriptoNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoRemito);

		[DispId( 88 )]
		void CambiarResponsabilidadIVA(TiposResponsabilidadImpresor ResponsabilidadIVA);

		/// <summary>
		/// Uses ReporteZ's order, but with no leading report number and no CantidadDNFHEmitidos, 23
		/// outs in all. Positions therefore do not line up with ReporteZ, and a shared mapping
		/// would read shifted values.
		/// </summary>
		[DispId( 90 )]
		void LeerMemoriaDeTrabajo([Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFCancelados, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDNFEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoDocFiscalBC, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoDocFiscalA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentasDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVADocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpInternosDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPercepcionesDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscriptoDocFiscal, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimaNotaCreditoBC, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimaNotaCreditoA, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoVentasNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoImpInternosNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoPercepcionesNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object MontoIVANoInscriptoNotaCredito, [Optional, MarshalAs( UnmanagedType.Struct )] out object UltimoRemito, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCCanceladas, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFBCEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadDFAEmitidos, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCBCEmitidas, [Optional, MarshalAs( UnmanagedType.Struct )] out object CantidadNCAEmitidas);

		[DispId( 94 )]
		bool ImpuestoInternoPorMonto { get; set; }

		[DispId( 101 )]
		TiposDeTransporte Transporte { get; set; }

		[DispId( 109 )]
		int UltimaNotaCreditoBC { get; }

		[DispId( 110 )]
		int UltimaNotaCreditoA { get; }

		[DispId( 114 )]
		void ImprimirInfoEnDNFH(int IDCampo, [MarshalAs( UnmanagedType.BStr )] string Texto, [In][Optional, MarshalAs( UnmanagedType.Struct )] object Cantidad);

		[DispId( 119 )]
		void AutodetectarModelo();

		[DispId( 126 )]
		int Reintentos { get; set; }

		[DispId( 127 )]
		int TiempoDeEspera { get; set; }

		/// <summary>
		/// Returns a bool and also fills Resultado. SubCapacidad is an optional input the caller
		/// may leave out.
		/// </summary>
		[DispId( 128 )]
		bool Capacidades([In] CapacidadesSoportadas Capacidad, [Optional, MarshalAs( UnmanagedType.Struct )] object SubCapacidad, [Optional, MarshalAs( UnmanagedType.Struct )] out object Resultado);

		/// <summary>
		/// Same accessor-pair pattern as get_DocumentoDeReferencia, for the same reason, sharing
		/// DispId 129 with its setter.
		/// </summary>
		[DispId( 129 )]
		[return: MarshalAs( UnmanagedType.BStr )]
		string get_NombreDeFantasia(int Linea);

		[DispId( 129 )]
		void set_NombreDeFantasia(int Linea, [In][MarshalAs( UnmanagedType.BStr )] string pVal);

		/// <summary>
		/// Declares a getter only, returned as a BSTR string.
		/// </summary>
		[DispId( 130 )]
		string DobleAncho
		{
			[return: MarshalAs( UnmanagedType.BStr )]
			get;
		}

		/// <summary>
		/// The three flags are all bool and positional, so a swapped order compiles and clears
		/// different sections.
		/// </summary>
		[DispId( 134 )]
		void BorrarFantasiaEncabezadoCola(bool BorrarFantasia, bool BorrarEncabezado, bool BorrarCola);

		[DispId( 135 )]
		void BorrarDocumentoDeReferencia();
	}
}
