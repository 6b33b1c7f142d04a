namespace galnevex.Services.Extensions
{
    public static class IntExtensions
    {
        /// <summary>
        /// Example: 2023 gives "2023/24", taking the last two digits of the following year.
        /// </summary>
        public static string ToStringAnoLetivo(this int anoLetivo)
        {
            // Digits 2 and 3 of the next year; this assumes a four-digit year, since shorter years
            // yield fewer or no digits.
            return string.Format("{0}/{1}", anoLetivo, (anoLetivo + 1).ToString().ToSafeSubstring(2, 2));
        }

        /// <summary>
        /// print 1.º Período
        /// </summary>
        /// <param name="periodo"></param>
        /// <returns></returns>
        public static string PeriodoToString(this int periodo, bool intercalar = false)
        {
            // Trim drops the trailing space left when intercalar is false, giving "1.º Período".
            return string.Format("{0}.º {1} {2}", periodo, "Período", intercalar ? "Intercalar" : "").Trim();
        }

        /// <summary>
        /// print 1.º P
        /// </summary>
        /// <param name="periodo"></param>
        /// <returns></returns>
        public static string ToStringPeriodoReduzido(this int periodo, bool intercalar = false)
        {
            // Same layout as PeriodoToString with the short "P" label, e.g. "2.º P Intercalar".
            return string.Format("{0}.º {1} {2}", periodo, "P", intercalar ? "Intercalar" : "").Trim();
        }

        /// <summary>
        /// print 1.º período
        /// </summary>
        /// <param name="periodo"></param>
        /// <returns></returns>
        public static string ToStringPeriodoExtenso(this int periodo, bool intercalar = false)
        {
            // Trim drops the leading space when intercalar is false; when true this gives
            // "Intercalar de 1.º período".
            return string.Format("{0} {1}.º {2}", intercalar ? "Intercalar de" : "", periodo, "período").Trim();
        }
    }
}
