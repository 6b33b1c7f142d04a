/*
 * Covers small helpers: adding or replacing query parameters on a Uri, cutting a URL at the first
 * matching keyword, Portuguese school year and term labels built from integers, yes/no text for
 * booleans, and the access flags ConfigPermissao derives from its settable ones.
 */
using System;
using System.Collections.Generic;
using galnevex.Services.Extensions;
using galnevex.Services.Helpers;
using galnevex.Services.Models;
using Xunit;

namespace galnevex.Services.Tests
{
    public class ExtensionsAndModelsTests
    {
        [Fact]
        public void AddOrUpdateParameters_ReplacesSameNameAndKeepsOthers()
        {
            // The replaced tk keeps its place in the query, y is added last, and the space in its
            // value is encoded as a plus sign.
            var url = new Uri("https://a.test/p?x=1&tk=velho")
                .AddOrUpdateParameter("tk", "novo")
                .AddOrUpdateParameters(new Dictionary<string, string> { { "y", "a b" } });

            Assert.Equal("https://a.test/p?x=1&tk=novo&y=a+b", url.ToString());
        }

        [Fact]
        public void GetBaseURL_CutsAtFirstKeywordInListOrder()
        {
            // Keywords are tried in the order given. /zzz is absent, and /api/ matches API
            // regardless of case, so the URL is cut just before it and the later /app plays no
            // part.
            Assert.Equal("https://a.test/app", Utils.GetBaseURL("https://a.test/app/API/x/login", "/zzz", "/api/", "/app"));
            // With no keyword present the URL comes back whole, and blank input gives an empty
            // string.
            Assert.Equal("https://a.test/app", Utils.GetBaseURL("https://a.test/app", "/api/"));
            Assert.Equal("", Utils.GetBaseURL(" ", "/api/"));
        }

        [Fact]
        public void IntLabels()
        {
            Assert.Equal("2023/24", 2023.ToStringAnoLetivo());
            // 2023 gives the year, a slash and the next year's last two digits, while 0 gives "0/"
            // with nothing after the slash.
            Assert.Equal("0/", 0.ToStringAnoLetivo());
            Assert.Equal("1.º Período", 1.PeriodoToString());
            Assert.Equal("1.º Período Intercalar", 1.PeriodoToString(true));
            Assert.Equal("2.º P", 2.ToStringPeriodoReduzido());
            Assert.Equal("2.º P Intercalar", 2.ToStringPeriodoReduzido(true));
            Assert.Equal("3.º período", 3.ToStringPeriodoExtenso());
            Assert.Equal("Intercalar de 1.º período", 1.ToStringPeriodoExtenso(true));
        }

        [Fact]
        public void ToHumanString_IsPortuguese()
        {
            Assert.Equal("Sim", true.ToHumanString());
            Assert.Equal("Não", false.ToHumanString());
        }

        [Fact]
        public void ConfigPermissao_DerivesAccess()
        {
            var consulta = new ConfigPermissao { SoConsulta = true };
            var editar = new ConfigPermissao { Editar = true };
            var total = new ConfigPermissao { Criar = true, Editar = true, Apagar = true };

            // Read-only access alone makes an item visible but not writable, and an unset
            // permission is invisible. Editar alone allows writing but not AcessoTotal, which
            // Criar, Editar and Apagar together do give.
            Assert.True(consulta.Visivel);
            Assert.False(consulta.Gravar);
            Assert.False(new ConfigPermissao().Visivel);
            Assert.True(editar.Gravar);
            Assert.False(editar.AcessoTotal);
            Assert.True(total.AcessoTotal);
        }
    }
}
