namespace DeltaGestion
{
    /// <summary>
    /// Las cuatro operaciones sobre importes decimales que usan los cálculos de totales.
    /// </summary>
    public static class Decimales
    {
        public static decimal Sumar(decimal a, decimal b) { return a + b; }
        public static decimal Restar(decimal a, decimal b) { return a - b; }
        public static decimal Multiplicar(decimal a, decimal b) { return a * b; }
        public static decimal Dividir(decimal a, decimal b) { return a / b; }
    }
}
