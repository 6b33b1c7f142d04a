namespace galnevex.Services.Models
{
    public class ConfigPermissao
    {
        public bool Criar { get; set; }
        public bool Editar { get; set; }
        public bool Apagar { get; set; }
        public bool SoConsulta { get; set; }

        /// <summary>
        /// Read-only access still counts as visible.
        /// </summary>
        public bool Visivel { get { return Criar || Editar || Apagar || SoConsulta; } }
        /// <summary>
        /// SoConsulta plays no part in full access.
        /// </summary>
        public bool AcessoTotal { get { return Criar && Editar && Apagar; } }
        //Além de visualizar tem permissão pra gravar (criar ou editar = gravar)
        public bool Gravar { get { return Criar || Editar; } }
    }
}
