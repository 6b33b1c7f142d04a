/*
 * Holds integer ids and text fields with public setters; it has no logic or validation, so unset
 * ints stay 0.
 */
namespace galnevex.Services.Models
{
    public class AlunoModel
    {
        public int IdAluno { get; set; }
        public int IdTurma { get; set; }
        public string Ano { get; set; }
        public string Turma { get; set; }
        public int Processo { get; set; }
        public string Nome { get; set; }
        public int IdMatricula { get; set; }
        public int IdLinhaMatricula { get; set; }
        public int NumeroAlunoPauta { get; set; }
        public int IdTipoAvaliacao { get; set; }
    }
}
