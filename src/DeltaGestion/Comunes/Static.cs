namespace DeltaGestion
{
    /// <summary>
    /// Valores fijos con nombre que usan los listados (índices, contadores y banderas).
    /// </summary>
    public static class Static
    {
        public const int ZERO = 0;
        public const int ONE = 1;
        public const bool YES = true;
        public const bool NO = false;
        public const bool ON = true;
    }
}
