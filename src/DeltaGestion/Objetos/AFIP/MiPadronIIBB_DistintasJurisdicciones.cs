/*
 * Plain data holders. PadronIIBB groups a list of RegistroPadron entries with an Observaciones
 * text. Each RegistroPadron holds one CUIT's entry for a province and register type, with its
 * publication date, validity range, registration kind, rate and group number. Registros has no
 * initializer, so it is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace DeltaGestion.Objetos.AFIP
{
  internal sealed class PadronIIBB
  {
    public PadronIIBB() { }

    public List<RegistroPadron> Registros { get; set; }
    public string Observaciones { get; set; }
  }

  internal sealed class RegistroPadron
  {
    public RegistroPadron() { }

    public int Id { get; set; }
    public short Id_provincia { get; set; }
    public string Tipo_padron { get; set; }
    public DateTime Fecha_publicacion { get; set; }
    public DateTime Vigencia_desde { get; set; }
    public DateTime Vigencia_hasta { get; set; }
    public long Cuit { get; set; }
    public string Tipo_inscripcion { get; set; }
    public bool Alta { get; set; }
    public bool Hubo_cambio_alicuota { get; set; }
    public decimal Alicuota { get; set; }
    public int Numero_grupo { get; set; }
  }
}
