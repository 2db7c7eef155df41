/*
 * Carries SQL Server connection settings; NewSqlUtil.EnumDatabases builds its connection string
 * from the server and credential fields.
 */
namespace FenbeRio.Model
{
    public class BdModel
    {
        public string Servidor { get; set; }

        public bool AutenticacaoWindows { get; set; }

        public string  Senha { get; set; }

        public string Usuario { get; set; }

        public string BancoDeDados { get; set; }
    }
}
