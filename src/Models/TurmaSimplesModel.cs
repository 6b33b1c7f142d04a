/*
 * Data holders: the base class has a class id and an AppItem from an external library, and the
 * derived class adds year and school ids and their text names.
 */
using InovarMais.Core.Shared;

namespace galnevex.Services.Models
{
    public class TurmaSimplesModel
    {
        public int IdTurma { get; set; }
        public AppItem App { get; set; }
    }

    public class TurmaModel : TurmaSimplesModel
    {
        public int IdAno { get; set; }
        public int IdEscola { get; set; }
        public string Turma { get; set; }
        public string Ano { get; set; }
        public string Escola { get; set; }
    }
}
