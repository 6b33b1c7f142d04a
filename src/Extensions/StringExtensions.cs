/*
 * Parses and checks strings for the rest of the code. It offers date, time and integer conversions
 * that return a fallback or null instead of throwing, bounded substring and trim helpers, and
 * Base64 and email checks. ValidarTextoSumario is the main path: it trims the text, counts
 * letters, collapses runs of punctuation with CollapseRepeatedSpecialChars, and passes the result
 * to IsGibberish, which scores each word through IsWordSuspicious and the Vowels set. It then
 * checks for repeated words and short text. The only shared state is the read-only EmailRegex and
 * Vowels fields, which are built once and not changed afterwards.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;
using galnevex.Services.Responses;

namespace galnevex.Services.Extensions
{
    public static class StringExtensions
    {
        public static DateTime ToDateAndTime(this string valor, string formato = "yyyy-MM-ddTHH-mm")
        {
            // Null, blank or unparseable input comes back as DateTime.MinValue rather than null.
            return valor.ToDateAndTimeNullable(formato) ?? DateTime.MinValue;
        }

        public static DateTime? ToDateAndTimeNullable(this string valor, string formato = "yyyy-MM-ddTHH-mm")
        {
            return ToDatetimeNullableImplementation(valor, formato);
        }

        public static DateTime? ToDateNullable(this string valor, string formato = "yyyy-MM-dd")
        {
            return ToDatetimeNullableImplementation(valor, formato);
        }

        private static DateTime? ToDatetimeNullableImplementation(string valor, string formato)
        {
            if (string.IsNullOrWhiteSpace(valor))
            {
                return null;
            }

            DateTime dt;
            // The exact format is tried first with the invariant culture, so input in the expected
            // layout is read the same whatever the current culture.
            if (DateTime.TryParseExact(valor, formato, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
            {
                return dt;
            }

            // As a fallback, a general parse under the current culture lets other layouts succeed,
            // but how they are read depends on the thread's culture settings.
            if (DateTime.TryParse(valor, out dt))
            {
                return dt;
            }

            return null;
        }

        public static DateTime ToDatetime(this string value, DateTime cantConvertValue)
        {
            DateTime result = cantConvertValue;

            if (!string.IsNullOrEmpty(value))
            {
                // An empty string skips parsing and keeps the fallback. TryParse sets result to
                // its default on failure, which is why the fallback is put back here.
                if (!DateTime.TryParse(value, out result))
                    result = cantConvertValue;
            }

            return result;
        }

        /// <summary>
        /// Converte HH:mm para TimeSpan, caso não consiga devolve zero
        /// </summary>
        /// <param name="hora"></param>
        /// <returns></returns>
        public static TimeSpan ToTimeSpan(this string hora)
        {
            // Null or unparseable input returns TimeSpan.Zero, which is the same value that
            // "00:00" produces.
            if (!TimeSpan.TryParse(hora, out TimeSpan timeResult))
            {
                return TimeSpan.Zero;
            }

            return timeResult;
        }

        public static int ToInt(this string value, int cantConvertResult)
        {
            int result = cantConvertResult;

            if (!string.IsNullOrEmpty(value))
            {
                // TryParse overwrites result with 0 on failure, so the caller's fallback is
                // restored. For example, "12a" with fallback -1 gives -1.
                if (!int.TryParse(value, out result))
                    result = cantConvertResult;
            }

            return result;
        }

        public static int ToInt(this string value)
        {
            return value.ToInt(0);
        }

        public static bool IsInt(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            int result;
            return int.TryParse(value, out result);
        }

        /// <summary>
        /// Returns null for null, empty or non-numeric input rather than 0, so callers can tell a
        /// failure from a real zero.
        /// </summary>
        public static int? ToNullableInt(this string value)
        {
            int result = 0;
            var success = false;

            if (!string.IsNullOrEmpty(value))
            {
                success = int.TryParse(value, out result);
            }

            if (success)
            {
                return result;
            }

            return null;
        }

        public static string ToSafeSubstring(this string value, int length)
        {
            return value.ToSafeSubstring(0, length);
        }

        public static string ToSafeSubstring(this string value, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // A startIndex beyond the end gives an empty string; a negative length is clamped to 0.
            // A negative startIndex is not handled and Substring throws.
            if (startIndex > value.Length)
                return string.Empty;

            // For example, "2025" with startIndex 2 and length 2 gives min(2, 4-2) = 2 and so
            // "25". With startIndex 4 it gives min(2, 0) = 0 and so "".
            var lengthSafe = Math.Min(length, value.Length - startIndex);
            if (lengthSafe < 0)
                lengthSafe = 0;

            return value.Substring(startIndex, lengthSafe);
        }

        public static string SafeTrim(this string s)
        {
            // Whitespace-only input returns an empty string rather than null, so the result is
            // never null.
            if (string.IsNullOrWhiteSpace(s))
            {
                return string.Empty;
            }

            return s.Trim();
        }

        public static bool IsBase64(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            try
            {
                // Decoding the whole value is the test and the decoded bytes are discarded. Any
                // exception, such as a bad length or bad characters, means false.
                Convert.FromBase64String(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        // Regex compilado uma só vez.
        private static readonly Regex EmailRegex = new Regex(
            @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]{0,61}[A-Za-z0-9])?\.)+[A-Za-z]{2,63}\z",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        public static bool IsValidEmail(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            // RFC 5321/5322 limitam (short-circuits baratos).
            if (value.Length > 254)
            {
                return false;
            }

            // The pattern requires a dot-separated local part with no leading, trailing or doubled
            // dots. It also requires domain labels of up to 63 characters that don't start or end
            // with a hyphen, and a letters-only last label of 2 to 63 characters. The \z anchor
            // rejects a trailing newline.
            if (!EmailRegex.IsMatch(value))
            {
                return false;
            }

            // After the regex match there is exactly one '@', so its index equals the local-part
            // length, and more than 64 characters before it is rejected.
            if (value.IndexOf('@') > 64)
            {
                return false;
            }

            // Addresses in the nowhere.com domain are refused even when otherwise valid; the
            // comparison ignores case.
            return !value.EndsWith("@nowhere.com", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Valida o texto do sumário no backend antes dos writes do lecionamento.
        /// </summary>
        public static ValidacaoSumarioResult ValidarTextoSumario(this string value)
        {
            // Checks run from hardest to softest. Blank text, fewer than 5 letters, gibberish and
            // all-equal words block the write, while short text only raises an alert that the user
            // can confirm.
            if (string.IsNullOrWhiteSpace(value))
            {
                return ValidacaoSumarioResult.FromBloqueio("O sumário não pode estar vazio.");
            }

            var textoNormalizado = value.Trim();

            var letrasLength = 0;
            foreach (var c in textoNormalizado)
            {
                // Only letters count, so "12345 !!" has 0 letters and is blocked even though it
                // has 8 characters.
                if (char.IsLetter(c)) letrasLength++;
            }

            if (letrasLength < 5)
            {
                return ValidacaoSumarioResult.FromBloqueio("O sumário deve conter pelo menos 5 letras.");
            }

            // Punctuation runs are collapsed before the gibberish and length checks, so
            // "aula!!!!!!" is measured as "aula!".
            var textoSemCaracteresEspeciais = CollapseRepeatedSpecialChars(textoNormalizado).Trim();

            if (IsGibberish(textoSemCaracteresEspeciais))
            {
                return ValidacaoSumarioResult.FromBloqueio("O sumário contém apenas conteúdo inválido.");
            }

            // Splits only on spaces and tabs, so two words joined by a newline count as one word
            // here, unlike in IsGibberish.
            var words = textoSemCaracteresEspeciais.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

            if (words.Length > 1)
            {
                var allWordsEqual = true;
                for (var i = 1; i < words.Length; i++)
                {
                    // For example, "Teste teste TESTE" matches word by word with case ignored, so
                    // it is blocked.
                    if (!string.Equals(words[i], words[0], StringComparison.OrdinalIgnoreCase))
                    {
                        allWordsEqual = false;
                        break;
                    }
                }

                if (allWordsEqual)
                {
                    return ValidacaoSumarioResult.FromBloqueio("O sumário contém apenas conteúdo repetido.");
                }
            }

            // Only text that is neither gibberish nor all-equal reaches this point. One word or
            // fewer than 10 characters after collapsing, as in "Revisões", gives an alert rather
            // than a block.
            if (words.Length < 2 || textoSemCaracteresEspeciais.Length < 10)
            {
                return ValidacaoSumarioResult.FromAlerta("O sumário parece muito curto. Confirme para gravar.");
            }

            return ValidacaoSumarioResult.FromOk();
        }

        /// <summary>
        /// Copies letters, digits and whitespace unchanged and writes each run of any other single
        /// character once. For example, "ok?!!!" becomes "ok?!", because "?" and "!" are different
        /// characters.
        /// </summary>
        private static string CollapseRepeatedSpecialChars(string text)
        {
            var sb = new StringBuilder(text.Length);

            var i = 0;
            while (i < text.Length)
            {
                var atual = text[i];

                if (char.IsLetterOrDigit(atual) || char.IsWhiteSpace(atual))
                {
                    sb.Append(atual);
                    i++;
                    continue;
                }

                // The inner loop consumes the whole run of the same symbol, including the current
                // one, so i always advances and the outer loop ends.
                while (i < text.Length && text[i] == atual)
                {
                    i++;
                }

                sb.Append(atual);
            }

            return sb.ToString();
        }

        public static string ToLeft(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // A negative maxLength is made positive, so ToLeft(-3) on "abcdef" gives "abc". Null
            // or empty input is returned as it is, and int.MinValue makes Math.Abs throw an
            // OverflowException.
            maxLength = Math.Abs(maxLength);

            if (value.Length > maxLength)
            {
                return value.Substring(0, maxLength);
            }

            return value;
        }
        /// <summary>
        /// Indica se a palavra parece uma sequência deliberada: carácter repetido 4 ou mais
        /// vezes seguidas, no máximo 2 letras distintas em 4 ou mais letras, nenhuma vogal
        /// com 2 ou mais letras, ou no máximo uma vogal por cada 5 letras. Devolve também
        /// o número de letras da palavra.
        /// </summary>
        private static bool IsWordSuspicious(string word, out int letterCount)
        {
            letterCount = 0;

            var vowelCount = 0;
            var maxRunLength = 1;
            var currentRunLength = 1;
            char currentRunChar = '\0';
            var distinctLetters = new HashSet<char>();

            for (var i = 0; i < word.Length; i++)
            {
                // Lower-casing first means "AAaa" counts as one run of 4 and as a single distinct
                // letter.
                var c = char.ToLowerInvariant(word[i]);

                if (char.IsLetter(c))
                {
                    letterCount++;
                    distinctLetters.Add(c);
                    if (Vowels.Contains(c)) vowelCount++;
                }

                // Runs count every character, not only letters, so "1111" reaches a run of 4. It
                // still returns false below because it has no letters.
                if (i > 0 && c == currentRunChar)
                {
                    currentRunLength++;
                    if (currentRunLength > maxRunLength) maxRunLength = currentRunLength;
                }
                else
                {
                    currentRunLength = 1;
                }
                currentRunChar = c;
            }

            // Words without letters are neutral: they are not suspicious and add nothing to either
            // total in IsGibberish.
            if (letterCount == 0) return false;

            if (maxRunLength >= 4) return true;
            if (distinctLetters.Count <= 2 && letterCount >= 4) return true;
            if (vowelCount == 0 && letterCount >= 2) return true;
            // For example, "strength" has 8 letters and 1 vowel, and 1*5 = 5 <= 8, so it is
            // flagged. "casa" has 2 vowels in 4 letters and passes every rule.
            if (letterCount >= 5 && vowelCount * 5 <= letterCount) return true;

            return false;
        }

        /// <summary>
        /// Classifica o texto como gibberish quando a maioria das palavras (por letra)
        /// são sequências deliberadas.
        /// </summary>
        public static bool IsGibberish(this string value)
        {
            // SafeTrim turns null into an empty string, so null or blank text counts as gibberish.
            var text = value.SafeTrim();

            if (text.Length == 0)
            {
                return true;
            }

            var words = text.Split(new[] { ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

            var totalLetters = 0;
            var suspiciousLetters = 0;

            foreach (var word in words)
            {
                var suspicious = IsWordSuspicious(word, out var lettersInWord);

                totalLetters += lettersInWord;
                if (suspicious) suspiciousLetters += lettersInWord;
            }

            if (totalLetters == 0) return true;

            // Weighting by letters lets long words dominate. In "asdfgh ok", "asdfgh" (6 letters,
            // 1 vowel) is flagged and "ok" is not, so 6*2 = 12 >= 8 gives true. Exactly half also
            // counts as gibberish.
            return suspiciousLetters * 2 >= totalLetters;
        }

        /// <summary>
        /// 'y' is counted as a vowel. Only lowercase forms are listed because IsWordSuspicious
        /// lower-cases each character before the lookup.
        /// </summary>
        private static readonly HashSet<char> Vowels = new HashSet<char>
        {
            'a','e','i','o','u','y',
            'á','à','â','ã','ä','å',
            'é','è','ê','ë',
            'í','ì','î','ï',
            'ó','ò','ô','õ','ö',
            'ú','ù','û','ü'
        };
    }
}
