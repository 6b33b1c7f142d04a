/*
 * Pins down the string extensions. The date and time parsers first try the yyyy-MM-ddTHH-mm form
 * and then fall back to a general parse. Integer and time parsing fall back to defaults. Cuts and
 * trims tolerate null and out-of-range positions. Base64 and e-mail checks are covered, along with
 * the summary check, which blocks, alerts or accepts a text and reports a Portuguese message.
 */
using System;
using galnevex.Services.Extensions;
using galnevex.Services.Responses;
using Xunit;

namespace galnevex.Services.Tests
{
    public class StringExtensionsTests
    {
        [Fact]
        public void Dates_ParseExactFormatThenFallBack()
        {
            var esperado = new DateTime(2024, 5, 6, 7, 8, 0);

            Assert.Equal(esperado, "2024-05-06T07-08".ToDateAndTime());
            // Empty or unreadable text gives DateTime.MinValue from the non-nullable form and null
            // from the nullable forms.
            Assert.Equal(DateTime.MinValue, "".ToDateAndTime());
            Assert.Equal(esperado, "2024-05-06 07:08".ToDateAndTimeNullable());
            Assert.Null("nada".ToDateAndTimeNullable());
            Assert.Equal(new DateTime(2024, 5, 6), "2024-05-06".ToDateNullable());
            Assert.Null(((string)null).ToDateNullable());
        }

        [Fact]
        public void StringToDateAndTime_ParsesExactFormatOnly()
        {
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 0), StringToDateAndTime.ToDateAndTime("2024-05-06T07-08"));
            // StringToDateAndTime accepts only the exact hyphenated form, so the space-and-colon
            // text that the extension parses gives MinValue here.
            Assert.Equal(DateTime.MinValue, StringToDateAndTime.ToDateAndTime("2024-05-06 07:08"));
            Assert.Null(StringToDateAndTime.ToDateAndTimeNullable(null));
        }

        [Fact]
        public void ToDatetime_ReturnsFallbackWhenTextDoesNotConvert()
        {
            var fallback = new DateTime(2000, 1, 2);

            Assert.Equal(new DateTime(2024, 5, 6), "2024-05-06".ToDatetime(fallback));
            Assert.Equal(fallback, "".ToDatetime(fallback));
            Assert.Equal(fallback, "xx".ToDatetime(fallback));
        }

        [Fact]
        public void ToTimeSpan_ParsesHoursAndMinutesOrGivesZero()
        {
            Assert.Equal(new TimeSpan(8, 30, 0), "08:30".ToTimeSpan());
            // Text that does not parse yields TimeSpan.Zero instead of throwing.
            Assert.Equal(TimeSpan.Zero, "x".ToTimeSpan());
        }

        [Fact]
        public void Integers_ParseOrFallBack()
        {
            Assert.Equal(12, "12".ToInt(7));
            Assert.Equal(7, "".ToInt(7));
            Assert.Equal(7, "ab".ToInt(7));
            // Without a fallback argument, text that does not parse gives 0.
            Assert.Equal(0, "ab".ToInt());
            Assert.True("-3".IsInt());
            // A minus sign still counts as an integer, but a decimal point does not, and null is
            // not an integer.
            Assert.False("3.5".IsInt());
            Assert.False(((string)null).IsInt());
            Assert.Equal(42, "42".ToNullableInt());
            Assert.Null("x".ToNullableInt());
        }

        [Fact]
        public void SafeStringCuts()
        {
            Assert.Equal("abc", "abcdef".ToSafeSubstring(3));
            // A length that runs past the end is clipped to the characters left, while a start
            // past the end gives an empty string.
            Assert.Equal("cdef", "abcdef".ToSafeSubstring(2, 10));
            Assert.Equal("", "abc".ToSafeSubstring(5, 2));
            Assert.Equal("", ((string)null).ToSafeSubstring(0, 2));
            Assert.Equal("a b", "  a b ".SafeTrim());
            Assert.Equal("", ((string)null).SafeTrim());
            // A negative length counts as its absolute value. For null input ToLeft returns null,
            // unlike ToSafeSubstring and SafeTrim, which return empty strings.
            Assert.Equal("abc", "abcdef".ToLeft(-3));
            Assert.Equal("ab", "ab".ToLeft(5));
            Assert.Null(((string)null).ToLeft(5));
        }

        [Fact]
        public void IsBase64_AndIsValidEmail()
        {
            Assert.True("YWJj".IsBase64());
            Assert.False("abc".IsBase64());
            Assert.False("".IsBase64());

            Assert.True("ana.silva@escola.pt".IsValidEmail());
            Assert.False("ana@escola".IsValidEmail());
            // Rejecting this syntactically valid address shows the e-mail check goes beyond
            // syntax. It also rejects a domain without a dot and a local part of 65 characters.
            Assert.False("ana@nowhere.com".IsValidEmail());
            Assert.False((new string('a', 65) + "@escola.pt").IsValidEmail());
        }

        /// <summary>
        /// Each row is blocked with its own message: blank text, text whose only letters are "ab",
        /// letters the check treats as invalid content, and one word repeated in different letter
        /// cases.
        /// </summary>
        [Theory]
        [InlineData("   ", "O sumário não pode estar vazio.")]
        [InlineData("12345 ab!!", "O sumário deve conter pelo menos 5 letras.")]
        [InlineData("zzzzz qqqqq", "O sumário contém apenas conteúdo inválido.")]
        [InlineData("Aula aula AULA", "O sumário contém apenas conteúdo repetido.")]
        public void ValidarTextoSumario_Blocks(string texto, string mensagem)
        {
            var resultado = texto.ValidarTextoSumario();

            Assert.True(resultado.Bloqueado);
            Assert.Equal(mensagem, resultado.Mensagem);
        }

        [Fact]
        public void ValidarTextoSumario_AlertsShortTextAndAcceptsTheRest()
        {
            // A short text built from a real word is not blocked but gets an alert state. A longer
            // sentence is accepted with no message, which ToString prints as a dash.
            var curto = "Revisões!!!!".ValidarTextoSumario();
            var ok = "Revisão da matéria de frações".ValidarTextoSumario();

            Assert.Equal(ValidacaoSumarioResult.EstadoValidacao.Alerta, curto.Estado);
            Assert.True(curto.ComAlerta);
            Assert.True(ok.Valido);
            Assert.Equal("ValidacaoSumarioResult => Estado: Ok, Mensagem: -", ok.ToString());
        }

        [Fact]
        public void IsGibberish_WeighsSuspiciousLetters()
        {
            // Empty text and text without letters count as gibberish. A leading run of consonants
            // is enough to flag "bcdfa aula" even though it also holds a real word.
            Assert.True("".IsGibberish());
            Assert.True("1234 !!".IsGibberish());
            Assert.True("bcdfa aula".IsGibberish());
            Assert.False("Bom dia turma".IsGibberish());
        }
    }
}
