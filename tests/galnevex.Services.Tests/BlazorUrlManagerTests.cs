/*
 * Checks the URLs BlazorUrlManager builds. Each page builder appends a tk query parameter holding
 * the Base64 of a JSON payload. ReadToken reverses this so the JSON text can be compared exactly,
 * which means these tests fix the names, order and casing of the payload's properties. Blank base
 * URLs fall back to a default host.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using galnevex.Services.Blazor;
using Xunit;

namespace galnevex.Services.Tests
{
    public class BlazorUrlManagerTests
    {
        /// <summary>
        /// ParseQueryString URL-decodes the value, so the Base64 it returns should match the text
        /// that was encoded before it went into the URL.
        /// </summary>
        private static string ReadToken(string url)
        {
            var tk = HttpUtility.ParseQueryString(new Uri(url).Query)["tk"];
            return Encoding.UTF8.GetString(Convert.FromBase64String(tk));
        }

        [Fact]
        public void BuildUrlNoticiasVisualizador_AddsPathAndTokenThatReadsBackAsJson()
        {
            // The Base64 of this JSON ends in "==", which must reach the URL encoded once.
            var url = BlazorUrlManager.BuildUrlNoticiasVisualizador("https://n.test/", 12);

            // The trailing slash on the base URL is not doubled in front of the visualizador path.
            Assert.StartsWith("https://n.test/visualizador?tk=", url);
            Assert.Equal("{\"aplicacao\":12}", ReadToken(url));
        }

        [Fact]
        public void BuildUrl_WithoutPath_KeepsUrlAndItsParameters()
        {
            var url = BlazorUrlManager.BuildUrl("https://a.test/app?x=1", new { id = 5 });

            // With no page path, the existing query parameters stay and tk is appended after them.
            Assert.StartsWith("https://a.test/app?x=1&tk=", url);
            Assert.Equal("{\"id\":5}", ReadToken(url));
        }

        [Fact]
        public void BuildUrlManuaisAjuda_BlankUrl_UsesDefaultHost()
        {
            var url = BlazorUrlManager.BuildUrlManuaisAjuda(" ", 3, new List<string> { "Docentes" }, "notas");

            Assert.StartsWith("https://manuais.example/pesquisa?tk=", url);
            Assert.Equal("{\"aplicacao\":3,\"restricoesPublicoAlvo\":[\"Docentes\"],\"currentPageUrl\":\"notas\"}", ReadToken(url));
        }

        [Fact]
        public void BuildUrlNoticiasVerifica_PutsAplicacaoInPath()
        {
            // This URL carries no token. The aplicacao number becomes the last path segment, and
            // an empty base falls back to the default news host.
            Assert.Equal("https://noticias.example/temnovidades/7", BlazorUrlManager.BuildUrlNoticiasVerifica("", 7));
            Assert.Equal("https://n.test/temnovidades/7", BlazorUrlManager.BuildUrlNoticiasVerifica("https://n.test", 7));
        }
    }
}
