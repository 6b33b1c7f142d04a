/*
 * Pairs a key and a name with a Stream; the class never disposes that stream.
 */
using System.IO;

namespace galnevex.Services.Models
{
    public class MyHttpFile
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public Stream Value { get; set; }
    }
}
