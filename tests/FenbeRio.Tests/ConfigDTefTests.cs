/*
 * Each test starts from a cleared database holding branches 001 and 002 and drives ConfigDTef with
 * the ERP appName. The first test runs the load twice and checks that the second run replaces
 * values instead of adding rows. The second test checks the result when there is no file.
 */
using FenbeRio.Controllers;
using Xunit;

namespace FenbeRio.Tests
{
    /// <summary>
    /// xUnit runs tests in one collection one at a time, which matters because each constructor
    /// clears the shared database.
    /// </summary>
    [Collection("Banco")]
    public class ConfigDTefTests
    {
        private readonly SqlServerStandIn banco;

        public ConfigDTefTests(SqlServerStandIn banco)
        {
            this.banco = banco;
            // Clearing before creating the branches means each test sees exactly these two tax
            // IDs.
            banco.Limpar();
            banco.CriarFilial("001", "11111111000191");
            banco.CriarFilial("002", "22222222000191");
        }

        [Fact]
        public void CarregaParametros_grava_loja_e_terminal_e_atualiza_na_segunda_vez()
        {
            var dtef = new ConfigDTef { appName = "BeltaroERP" };
            // The third row's tax ID matches no branch, so it must add nothing to the tables.
            SqlServerStandIn.EscreverCsv("DTEF.csv", "CNPJ;TERMINAL;DESCRICAO;INTERFACE;CLIENTE;PADRAO;TEF",
                "11111111000191;01;caixa;TEF_GERTEC;CliTef32I.exe;.T.;.T.",
                "22222222000191;05;caixa;TEF_GERTEC;CliTef32I.exe;.F.;.T.",
                "99999999000199;09;sem filial;TEF_GERTEC;CliTef32I.exe;.T.;.T.");
            Assert.True(dtef.CarregaParametros(banco.ConnectionString));

            // Changes INTERFACE for 001 to "3" and TEF for 002 to ".F." to show the second run
            // overwrites.
            SqlServerStandIn.EscreverCsv("DTEF.csv", "CNPJ;TERMINAL;DESCRICAO;INTERFACE;CLIENTE;PADRAO;TEF",
                "11111111000191;01;caixa;3;CliTef32I.exe;.T.;.T.",
                "22222222000191;05;caixa;TEF_GERTEC;CliTef32I.exe;.F.;.F.");
            Assert.True(dtef.CarregaParametros(banco.ConnectionString));

            // Only PADRAO lands in the per-branch table; the other parameters are keyed by
            // terminal from column 1 (01 and 05).
            Assert.Equal(new[] { new[] { "001", "UTILIZA_PADRAO_DTEF", ".T." }, new[] { "002", "UTILIZA_PADRAO_DTEF", ".F." } },
                banco.Consultar("SELECT CODIGO_FILIAL, PARAMETRO, VALOR_ATUAL FROM PARAMETROS_LOJA ORDER BY CODIGO_FILIAL"));
            Assert.Equal(new[]
                {
                    new[] { "001", "01", "INTERFACE_TEF", "3" },
                    new[] { "001", "01", "TEF_CLIENT_PATH", "CliTef32I.exe" },
                    new[] { "001", "01", "UTILIZA_TEF", ".T." },
                    new[] { "002", "05", "INTERFACE_TEF", "TEF_GERTEC" },
                    new[] { "002", "05", "TEF_CLIENT_PATH", "CliTef32I.exe" },
                    new[] { "002", "05", "UTILIZA_TEF", ".F." }
                },
                banco.Consultar("SELECT CODIGO_FILIAL, TERMINAL, PARAMETRO, VALOR_ATUAL FROM PARAMETROS_LOJA_TERMINAL ORDER BY CODIGO_FILIAL, PARAMETRO"));
        }

        [Fact]
        public void CarregaParametros_sem_arquivo_da_falso()
        {
            // Called with null before the run; false is the expected result for the no-file case.
            SqlServerStandIn.EscreverCsv(null);
            Assert.False(new ConfigDTef { appName = "BeltaroERP" }.CarregaParametros(banco.ConnectionString));
        }
    }
}
