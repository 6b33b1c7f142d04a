/*
 * Holds an id, a code and a name, with no behaviour.
 */
namespace galnevex.Services.Models
{
    public class DistConcFreg
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
    }
}
