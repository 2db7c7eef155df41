/*
 * Tests the database helpers against the shared fixture. They cover listing databases, opening a
 * connection, and building SQL that reads or writes a parameter at global, store or terminal
 * level. They also cover running queries and statements, and finding branches by tax ID and
 * terminals by recent sales. GetStrSQLParameter and SetStrSQLParameter only return SQL text, which
 * the tests run through SelectUniqueString and ExecuteSQL. Every test starts from emptied tables,
 * with a fresh ConnectionDB built on the fixture's connection string.
 */
using FenbeRio.Controllers;
using FenbeRio.Model;
using FenbeRio.Util;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenbeRio.Tests
{
    [Collection("Banco")]
    public class ConnectionDBTests
    {
        private readonly SqlServerStandIn banco;
        private readonly ConnectionDB connectionDb;

        public ConnectionDBTests(SqlServerStandIn banco)
        {
            this.banco = banco;
            banco.Limpar();
            connectionDb = new ConnectionDB { _ConnectionStringSQL = banco.ConnectionString };
        }

        [Fact]
        public void EnumDatabases_lista_os_bancos_do_usuario_e_recusa_senha_errada()
        {
            var combo = new ComboBox();
            var dados = new BdModel { Servidor = banco.Servidor, Usuario = SqlServerStandIn.Usuario, Senha = SqlServerStandIn.Senha };

            // Item1 is the success flag and Item2 is disposable, so it is disposed at once; the
            // combo ends up holding only LOJA, the database the fixture creates.
            var resultado = new NewSqlUtil().EnumDatabases(combo, dados);
            resultado.Item2.Dispose();
            Assert.True(resultado.Item1);
            Assert.Equal(new object[] { "LOJA" }, combo.Items.Cast<object>());

            // The same combo is reused, so the empty result also proves that a failed listing
            // clears the earlier LOJA entry.
            dados.Senha = "errada";
            resultado = new NewSqlUtil().EnumDatabases(combo, dados);
            resultado.Item2.Dispose();
            Assert.False(resultado.Item1);
            Assert.Empty(combo.Items);
        }

        [Fact]
        public void Conectar_diz_se_o_banco_abre()
        {
            Assert.True(connectionDb.Conectar(banco.ConnectionString));
            // Replacing LOJA names a database that does not exist; Conectar reports false instead
            // of throwing.
            Assert.False(connectionDb.Conectar(banco.ConnectionString.Replace("LOJA", "OUTRA")));
        }

        [Fact]
        public void GetStrSQLParameter_le_terminal_loja_global_e_padrao_nessa_ordem()
        {
            // Only VALOR_DEFAULT is set, so VALOR_ATUAL is NULL and the read falls back to the
            // default.
            banco.Executar("INSERT INTO PARAMETROS (PARAMETRO, VALOR_DEFAULT) VALUES ('P1', 'padrao')");
            // valor builds the select for store 001 and parameter P1 and runs it; each later step
            // adds a more specific row and expects it to win: default, then global, then store,
            // then terminal.
            Func<string, string, string> valor = (aplicacao, terminal) =>
                connectionDb.SelectUniqueString(banco.ConnectionString, connectionDb.GetStrSQLParameter(aplicacao, "001", terminal, "P1"));

            Assert.Equal("padrao", valor("LINXPOS", "01"));
            banco.Executar("UPDATE PARAMETROS SET VALOR_ATUAL = 'global'");
            Assert.Equal("global", valor("LINXPOS", "01"));
            banco.Executar("INSERT INTO PARAMETROS_LOJA (PARAMETRO, CODIGO_FILIAL, VALOR_ATUAL) VALUES ('P1', '001', 'loja')");
            Assert.Equal("loja", valor("LINXPOS", "01"));
            banco.Executar("INSERT INTO PARAMETROS_LOJA_TERMINAL (PARAMETRO, CODIGO_FILIAL, TERMINAL, VALOR_ATUAL) VALUES ('P1', '001', '01', 'terminal')");
            Assert.Equal("terminal", valor("linxpos-e", "01"));

            // The terminal level is read only for the two names it tests, and only with a terminal.
            Assert.Equal("loja", valor("BeltaroERP", "01"));
            Assert.Equal("loja", valor("LINXPOS", ""));
        }

        [Fact]
        public void SetStrSQLParameter_atualiza_a_linha_que_existe_e_insere_a_nova()
        {
            // Branch 001 already has rows at both levels; 002 has none.
            banco.Executar("INSERT INTO PARAMETROS_LOJA (PARAMETRO, CODIGO_FILIAL, VALOR_ATUAL) VALUES ('P1', '001', 'velho')");
            banco.Executar("INSERT INTO PARAMETROS_LOJA_TERMINAL (PARAMETRO, CODIGO_FILIAL, TERMINAL, VALOR_ATUAL) VALUES ('P1', '001', '01', 'velho')");

            foreach (var terminal in new[] { "", "01" })
            {
                // For 001, where rows exist, the generated SQL is an UPDATE and is never run, so
                // 001 keeps "velho". For 002 the SQL is run and, with no row present, must insert.
                Assert.StartsWith("UPDATE", connectionDb.SetStrSQLParameter("P1", "BeltaroERP", "001", terminal, "novo"));
                Assert.True(connectionDb.ExecuteSQL(banco.ConnectionString, connectionDb.SetStrSQLParameter("P1", "BeltaroERP", "002", terminal, "novo")));
            }

            Assert.Equal(new[] { new[] { "001", "velho" }, new[] { "002", "novo" } },
                banco.Consultar("SELECT CODIGO_FILIAL, VALOR_ATUAL FROM PARAMETROS_LOJA ORDER BY CODIGO_FILIAL"));
            // An empty terminal writes the store row and "01" writes the terminal row; the
            // inserted terminal row comes back with PERMITE_ALTERAR_NO_TERMINAL set to "1".
            Assert.Equal(new[] { new[] { "002", "01", "novo", "1" } },
                banco.Consultar("SELECT CODIGO_FILIAL, TERMINAL, VALOR_ATUAL, PERMITE_ALTERAR_NO_TERMINAL FROM PARAMETROS_LOJA_TERMINAL WHERE CODIGO_FILIAL = '002'"));
        }

        [Fact]
        public void SelectUniqueString_e_ExecuteSQL_separam_valor_ausencia_e_erro()
        {
            // The stored name has spaces on both sides.
            banco.Executar("INSERT INTO FILIAIS (FILIAL) VALUES (' LOJA 1 ')");

            // The three outcomes differ: a value comes back trimmed, no row gives null, and a
            // failing query gives an empty string; ExecuteSQL reports its failure as false.
            Assert.Equal("LOJA 1", connectionDb.SelectUniqueString(banco.ConnectionString, "SELECT FILIAL FROM FILIAIS"));
            Assert.Null(connectionDb.SelectUniqueString(banco.ConnectionString, "SELECT FILIAL FROM FILIAIS WHERE 1 = 0"));
            Assert.Equal("", connectionDb.SelectUniqueString(banco.ConnectionString, "SELECT FILIAL FROM TABELA_INEXISTENTE"));
            Assert.False(connectionDb.ExecuteSQL(banco.ConnectionString, "UPDATE TABELA_INEXISTENTE SET A = 1"));
        }

        [Fact]
        public void UtilApp_acha_as_filiais_do_cnpj_e_os_terminais_dos_ultimos_seis_meses()
        {
            // Both branches share one tax ID, so a lookup by that ID yields two codes.
            banco.CriarFilial("001", "11111111000191");
            banco.CriarFilial("002", "11111111000191");
            banco.RegistrarVenda("001", "02", DateTime.Now);
            // Terminal 01 has two sales inside six months but must appear once; 03's sale seven
            // months back falls outside the window, and 04 belongs to branch 002.
            banco.RegistrarVenda("001", "01", DateTime.Now.AddMonths(-5));
            banco.RegistrarVenda("001", "01", DateTime.Now.AddMonths(-5));
            banco.RegistrarVenda("001", "03", DateTime.Now.AddMonths(-7));
            banco.RegistrarVenda("002", "04", DateTime.Now);
            var app = new UtilApp();

            // Order is not fixed for the full lookup, hence the sort; the third argument narrows
            // the result to that one code.
            Assert.Equal(new[] { "001", "002" }, app.ObterCodigoFilial("11111111000191", banco.ConnectionString).OrderBy(c => c));
            Assert.Equal(new[] { "002" }, app.ObterCodigoFilial("11111111000191", banco.ConnectionString, "002"));
            // An unknown tax ID gives an empty sequence, not null.
            Assert.Empty(app.ObterCodigoFilial("99999999000199", banco.ConnectionString));
            Assert.Equal(new[] { "01", "02" }, app.ObterTerminaisLoja("001", banco.ConnectionString));
        }
    }
}
