/*
 * Checks QR configuration read from a CSV of tax ID, terminal and description. Before each test,
 * the constructor empties the tables, creates two branches, and records sales only for branch 001,
 * on terminals 01 and 02. Validation returns lines formatted as code-taxid-terminal-description.
 * Those lines are then passed to the enabling step, which writes global, store and terminal
 * parameters.
 */
using FenbeRio.Controllers;
using System;
using Xunit;

namespace FenbeRio.Tests
{
    [Collection("Banco")]
    public class ConfigQRBeltaroTests
    {
        private readonly SqlServerStandIn banco;
        private readonly ConfigQRBeltaro qr = new ConfigQRBeltaro { appName = "BeltaroERP" };

        public ConfigQRBeltaroTests(SqlServerStandIn banco)
        {
            this.banco = banco;
            banco.Limpar();
            banco.CriarFilial("001", "11111111000191");
            banco.CriarFilial("002", "22222222000191");
            // Branch 002 gets no sales at all.
            banco.RegistrarVenda("001", "01", DateTime.Now);
            banco.RegistrarVenda("001", "02", DateTime.Now);
        }

        [Fact]
        public void Validar_e_habilitar_gravam_os_parametros_da_loja_e_do_terminal()
        {
            SqlServerStandIn.EscreverCsv("QRLINX.csv", "CNPJ;TERMINAL;DESCRICAO", "11111111000191;01;Caixa 1", "22222222000191;05;Caixa 5");

            var linhas = qr.ValidaCsvQrBeltaro("BeltaroERP", banco.ConnectionString);
            // Only one line comes back for a two-row file, built from the first row: "001", its
            // tax ID, terminal "01" and "Caixa 1".
            Assert.Equal(new[] { "001-11111111000191-01-Caixa 1" }, linhas);
            // Enabling is given just that one line, yet terminal parameters appear for both CSV
            // rows, 001/01 and 002/05.
            Assert.True(qr.HabilitaQrBeltaro(linhas, banco.ConnectionString));

            // Six global parameter rows exist afterwards; Limpar left PARAMETROS empty, so
            // enabling created all of them.
            Assert.Equal(6, banco.Consultar("SELECT PARAMETRO FROM PARAMETROS").Count);
            Assert.Equal(new[] { new[] { "001", "beltaro" }, new[] { "002", "beltaro" } },
                banco.Consultar("SELECT CODIGO_FILIAL, VALOR_ATUAL FROM PARAMETROS_LOJA WHERE PARAMETRO = 'QRLINX_TARGET' ORDER BY CODIGO_FILIAL"));
            Assert.Equal(new[] { new[] { "001", "01", "Caixa 1" }, new[] { "002", "05", "Caixa 5" } },
                banco.Consultar("SELECT CODIGO_FILIAL, TERMINAL, VALOR_ATUAL FROM PARAMETROS_LOJA_TERMINAL WHERE PARAMETRO = 'QRLINX_POS_DESCRIPTION' ORDER BY CODIGO_FILIAL"));
        }

        [Fact]
        public void Validar_mostra_a_primeira_linha_com_filial_e_o_seu_terminal()
        {
            // The first row's tax ID matches no branch, so the returned line is built from the
            // second row.
            SqlServerStandIn.EscreverCsv("QRLINX.csv", "CNPJ;TERMINAL;DESCRICAO", "99999999000199;01;Outra loja", "11111111000191;02;Caixa 2");

            Assert.Equal(new[] { "001-11111111000191-02-Caixa 2" }, qr.ValidaCsvQrBeltaro("BeltaroERP", banco.ConnectionString));
        }
    }
}
