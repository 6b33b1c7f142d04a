/*
 * Two data holders. The base class holds an id, two related integer ids and a Deleted flag, and
 * the derived class adds text fields and a number for display.
 */
namespace galnevex.Services.Models
{
    public class AlunoRelacionadoSimples
    {
        public int Id { get; set; }
        public int IdAluno { get; set; }
        public int IdAlunoRelacionado { get; set; }
        public bool Deleted { get; set; }
    }

    public class AlunoRelacionado : AlunoRelacionadoSimples
    {
        public string NomeAluno { get; set; }
        public int Processo { get; set; }
        public string Parentesco { get; set; }
        public string Turma { get; set; }
        public string Situacao { get; set; }
    }
}
