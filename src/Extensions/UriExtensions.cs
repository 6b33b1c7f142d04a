/*
 * Adds query parameters to a Uri or replaces them. The existing query is parsed into a name/value
 * collection, each entry is assigned (overwriting a key already present), and UriBuilder rebuilds
 * the Uri.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace galnevex.Services.Extensions
{
    public static class UriExtensions
    {
        public static Uri AddOrUpdateParameter(this Uri url, string paramName, string paramValue)
        {
            return url.AddOrUpdateParameters(new Dictionary<string, string>
            {
                { paramName, paramValue }
            });
        }

        public static Uri AddOrUpdateParameters(this Uri url, Dictionary<string, string> @params)
        {
            var uriBuilder = new UriBuilder(url);
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);
            foreach (var kv in @params)
            {
                query[kv.Key] = kv.Value;
            }

            // The collection's ToString URL-encodes the values, so "?a=1" with {a: "2"} becomes
            // "?a=2", and '+' or '/' in a value are escaped.
            uriBuilder.Query = query.ToString();
            return uriBuilder.Uri;
        }
    }
}
