/*
 * Holds an integer id and three string fields, with no logic.
 */
namespace galnevex.Services.Models
{
    public class CodigoPostal
    {
        public int Id_CodigoPostal { get; set; }
        public string CodPostal4 { get; set; }
        public string CodPostal3 { get; set; }
        public string Localidade { get; set; }
    }
}
