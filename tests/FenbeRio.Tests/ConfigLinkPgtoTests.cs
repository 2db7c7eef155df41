/*
 * Exercises the payment-link configuration against the shared database fixture. One test checks
 * CSV validation; the other loads a CSV into per-branch store parameters and checks that a test
 * e-mail reaches a local SMTP server once for each branch. The constructor empties the tables and
 * creates two branches with distinct tax IDs before every test. The SMTP test starts Python's
 * aiosmtpd as a child process and collects its stdout into a buffer shared under a lock. It waits
 * for the port to accept connections before loading, and kills the process in a finally block.
 */
using FenbeRio.Controllers;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace FenbeRio.Tests
{
    /// <summary>
    /// The "Banco" collection gives these tests the single shared SqlServerStandIn and runs them
    /// one after another with the other database classes, which matters because each constructor
    /// wipes the tables.
    /// </summary>
    [Collection("Banco")]
    public class ConfigLinkPgtoTests
    {
        private readonly SqlServerStandIn banco;
        /// <summary>
        /// EmailTest is the recipient the SMTP assertions expect on every test message.
        /// </summary>
        private readonly ConfigLinkPgto link = new ConfigLinkPgto { appName = "BeltaroERP", EmailTest = "teste@fenberio.example" };

        public ConfigLinkPgtoTests(SqlServerStandIn banco)
        {
            this.banco = banco;
            // Tables are emptied before branches are created, so each test sees exactly the two
            // branches below.
            banco.Limpar();
            banco.CriarFilial("001", "11111111000191");
            banco.CriarFilial("002", "22222222000191");
        }

        [Fact]
        public void ValidaCSV_pede_o_arquivo_e_uma_filial()
        {
            // A null name deletes every csv beside the assembly and writes none, so ValidaCSV
            // finds no file and must return false.
            SqlServerStandIn.EscreverCsv(null);
            Assert.False(link.ValidaCSV(banco.ConnectionString));

            // The first data row's tax ID belongs to no branch, yet the file passes because the
            // second matches branch 002.
            SqlServerStandIn.EscreverCsv("LINKPAGAMENTO.csv", "CNPJ", "99999999000199", "22222222000191");
            Assert.True(link.ValidaCSV(banco.ConnectionString));
        }

        [Fact]
        public void CarregaParametros_grava_as_filiais_e_envia_um_email_de_teste_a_cada_uma()
        {
            // The port is below 32768 because the loader reads it as an Int16.
            int porta = SqlServerStandIn.PortaLivre();
            var recebido = new StringBuilder();
            using (Process smtp = SqlServerStandIn.Iniciar("-m aiosmtpd", "-n -l 127.0.0.1:" + porta))
            {
                // Output events arrive on another thread, so appends take the same lock that
                // Contar takes when reading.
                smtp.OutputDataReceived += (s, e) => { lock (recebido) recebido.AppendLine(e.Data); };
                smtp.BeginOutputReadLine();
                try
                {
                    // Without this wait, the messages could be sent before aiosmtpd is accepting
                    // connections.
                    EsperarPorta(porta);
                    // These are the columns after CNPJ, in header order: SSL is ".F.", and the
                    // free port and loopback address point the mail at the local server.
                    string colunas = ";loja@fenberio.example;senha;.F.;" + porta + ";127.0.0.1;https://loja.example/pagar;3;usuario;chave;segredo";
                    SqlServerStandIn.EscreverCsv("LINKPAGAMENTO.csv", "CNPJ;EMAIL;SENHA;SSL;PORTA;SERVIDOR;URL;PARCELAS;USUARIO;CHAVE;SENHA_API",
                        "11111111000191" + colunas, "22222222000191" + colunas);

                    Assert.True(link.CarregaParametros(banco.ConnectionString));

                    foreach (string filial in new[] { "001", "002" })
                    {
                        // ToDictionary throws on a repeated PARAMETRO, so this also proves that
                        // each parameter is stored once per branch.
                        var valores = banco.Consultar("SELECT PARAMETRO, VALOR_ATUAL FROM PARAMETROS_LOJA WHERE CODIGO_FILIAL = @p0", filial).ToDictionary(l => l[0], l => l[1]);
                        // There are 16 rows, although the CSV has fewer columns: URL_SHOPPING is
                        // stored empty, and the gateway URL and HABILITA ".T." come from the code,
                        // not the file.
                        Assert.Equal(16, valores.Count);
                        Assert.Equal("loja@fenberio.example", valores["LINXPAY_EMAIL"]);
                        Assert.Equal(porta.ToString(), valores["LINXPAY_EMAIL_PORTA"]);
                        Assert.Equal("https://loja.example/pagar", valores["LINXPAY_URL_PAYMENT"]);
                        Assert.Equal("", valores["LINXPAY_URL_SHOPPING"]);
                        Assert.Equal("segredo", valores["LINXPAY_SENHA"]);
                        Assert.Equal("https://gateway.payments.example/", valores["LINXPAY_URL"]);
                        Assert.Equal(".T.", valores["LINXPAY_HABILITA"]);
                    }

                    // This polls up to 100 times at 100 ms, about 10 s, until aiosmtpd has printed
                    // two END MESSAGE lines, one per branch.
                    for (int i = 0; i < 100 && Contar(recebido, "END MESSAGE") < 2; i++)
                        Thread.Sleep(100);
                    Assert.Equal(2, Contar(recebido, "To: teste@fenberio.example"));
                    Assert.Equal(2, Contar(recebido, "Subject: Teste - Link de Pagamento"));
                }
                finally
                {
                    // The finally block makes sure a failed assertion still ends the SMTP process.
                    smtp.Kill();
                }
            }
        }

        /// <summary>
        /// Regex.Escape makes the search literal, so "To: ..." counts exact occurrences; the lock
        /// keeps reads from overlapping appends.
        /// </summary>
        private static int Contar(StringBuilder texto, string procurado)
        {
            lock (texto)
                return Regex.Matches(texto.ToString(), Regex.Escape(procurado)).Count;
        }

        /// <summary>
        /// The exception filter catches only while i &lt; 50, so after 50 refused attempts (about 5
        /// s of sleeping) the 51st failure propagates and fails the test.
        /// </summary>
        private static void EsperarPorta(int porta)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", porta))
                        return;
                }
                catch (SocketException) when (i < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
