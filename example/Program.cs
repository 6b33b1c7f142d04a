/*
 * Runs one call from each services area and prints the results: a news viewer URL, an AES round
 * trip of a text, a parsed date and time, school year and term labels, and the summary check on a
 * short and a longer text.
 */
using System;
using galnevex.Services.Blazor;
using galnevex.Services.Encryption;
using galnevex.Services.Extensions;

namespace galnevex.Services.Example
{
    public class Program
    {
        public static void Main()
        {
            Console.WriteLine(BlazorUrlManager.BuildUrlNoticiasVisualizador("https://noticias.example", 12));

            var aes = new AESEncryption("0123456789abcdef0123456789abcdef");
            Console.WriteLine(aes.Decrypt(aes.Encrypt("Sumário da aula")));

            // The hour and minute are joined by a hyphen, which is the exact form the string tests
            // parse.
            Console.WriteLine("2024-05-06T07-08".ToDateAndTime().ToString("yyyy-MM-dd HH:mm"));
            Console.WriteLine(2023.ToStringAnoLetivo() + ", " + 1.ToStringPeriodoExtenso(true));
            Console.WriteLine("Revisões".ValidarTextoSumario());
            Console.WriteLine("Revisão da matéria de frações".ValidarTextoSumario());
        }
    }
}
