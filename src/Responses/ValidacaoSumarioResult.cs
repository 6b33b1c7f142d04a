/*
 * Carries the outcome of the summary check as one of three states plus a message. Instances come
 * only from the three factory methods, because the constructor and setters are private. Bloqueado,
 * ComAlerta and Valido each test one state, so exactly one of them is true for any instance.
 */
namespace galnevex.Services.Responses
{
    /// <summary>
    /// Resultado da validacao do sumario no backend para distinguir bloqueio de confirmacao.
    /// </summary>
    public class ValidacaoSumarioResult
    {
        /// <summary>
        /// Estado semantico da validacao.
        /// </summary>
        public enum EstadoValidacao
        {
            Ok,
            Alerta,
            Bloqueio
        }

        public EstadoValidacao Estado { get; private set; }

        public string Mensagem { get; private set; }

        public bool Bloqueado => Estado == EstadoValidacao.Bloqueio;

        public bool ComAlerta => Estado == EstadoValidacao.Alerta;

        public bool Valido => Estado == EstadoValidacao.Ok;

        private ValidacaoSumarioResult(EstadoValidacao estado, string mensagem)
        {
            Estado = estado;
            Mensagem = mensagem;
        }

        public static ValidacaoSumarioResult FromOk()
        {
            // The Ok result always has an empty message, which ToString prints as "-".
            return new ValidacaoSumarioResult(EstadoValidacao.Ok, string.Empty);
        }

        public static ValidacaoSumarioResult FromAlerta(string mensagem)
        {
            return new ValidacaoSumarioResult(EstadoValidacao.Alerta, mensagem);
        }

        public static ValidacaoSumarioResult FromBloqueio(string mensagem)
        {
            return new ValidacaoSumarioResult(EstadoValidacao.Bloqueio, mensagem);
        }

        public override string ToString()
        {
            return $"ValidacaoSumarioResult => Estado: {Estado}, Mensagem: {(string.IsNullOrEmpty(Mensagem) ? "-" : Mensagem)}";
        }
    }
}
