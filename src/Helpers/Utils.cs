/*
 * Cuts a URL at the first of the given keywords that it contains, trying the keywords in the given
 * order and ignoring case. When no keyword matches, the URL is returned unchanged.
 */
using System;

namespace galnevex.Services.Helpers
{
    public class Utils
    {
        public static string GetBaseURL(string originalUrl, params string[] keywords)
        {
            if (string.IsNullOrWhiteSpace(originalUrl))
            {
                return "";
            }

            try
            {
                foreach (var keyword in keywords)
                {
                    // An empty keyword matches at index 0 and yields an empty string. A null
                    // keyword throws, and the catch also returns an empty string.
                    int index = originalUrl.IndexOf(keyword, StringComparison.OrdinalIgnoreCase);
                    if (index >= 0)
                    {
                        return originalUrl.Substring(0, index);
                    }
                }

                return originalUrl;
            }
            catch
            {
                // Falha inesperada na manipulação (não propaga exceção)
                return string.Empty;
            }
        }
    }
}
