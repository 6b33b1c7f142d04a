/*
 * Builds links to the help-manual and news services by turning a request object into JSON,
 * Base64-encoding it, and adding it to the URL as the "tk" query parameter. The public builders
 * substitute a default host when the given url is blank, then pass the host, a path segment and an
 * anonymous request object to BuildUrl. BuildUrl joins the path and then calls the Uri extension
 * AddOrUpdateParameter. BuildUrlNoticiasVerifica differs: it puts the application number straight
 * into the path and adds no token.
 */
using galnevex.Services.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace galnevex.Services.Blazor
{
    public class BlazorUrlManager
    {
        /// <summary>
        /// Newtonsoft serializes the object, so an anonymous {aplicacao = 1} becomes
        /// {"aplicacao":1}, and those UTF-8 bytes are Base64-encoded.
        /// </summary>
        private static string RequestObjectToBase64<T>(T obj)
        {
            var json = JsonConvert.SerializeObject(obj);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        }

        public static string BuildUrlManuaisAjuda(string url, int aplicacao, List<string> restricoesPublicoAlvo, string pesquisa = "")
        {
            if (string.IsNullOrWhiteSpace(url))
                url = "https://manuais.example";

            // The property names become the JSON keys inside the token, so renaming them changes
            // what the receiving page reads; note the search text is sent as currentPageUrl.
            var request = new
            {
                aplicacao = aplicacao,
                restricoesPublicoAlvo = restricoesPublicoAlvo,
                currentPageUrl = pesquisa
            };

            return BuildUrl(url: url, path: "pesquisa", parameter: request);
        }

        public static string BuildUrlNoticiasVisualizador(string url, int aplicacao)
        {
            var request = new
            {
                aplicacao = aplicacao
            };

            return BuildUrl(url: GetUrlNoticias(url), path: "visualizador", parameter: request);
        }

        public static string BuildUrlNoticiasVerifica(string url, int aplicacao)
        {
            return $"{GetUrlNoticias(url)}/temnovidades/{aplicacao}";
        }

        private static string GetUrlNoticias(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return "https://noticias.example";
            else
                return url;
        }

        /// <summary>
        /// The empty path skips the path-joining step, so the token is added to url as given.
        /// </summary>
        public static string BuildUrl<T>(string url, T parameter)
        {
            return BuildUrl(url, path: "", parameter: parameter);
        }

        public static string BuildUrl<T>(string url, string path, T parameter)
        {
            if (!string.IsNullOrWhiteSpace(path))
                url = $"{url.TrimEnd('/')}/{path.TrimStart('/')}";

            // Base64 can contain '+', '/' and '=': AddOrUpdateParameter URL-encodes the token once
            // when it adds it as "tk".
            var token = RequestObjectToBase64(parameter);
            return new Uri(url)
                .AddOrUpdateParameter("tk", token)
                .ToString();
        }
    }
}
