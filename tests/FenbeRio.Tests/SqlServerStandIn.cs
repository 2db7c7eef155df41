/*
 * A single fixture instance serves every class in the "Banco" collection and is disposed once at
 * the end. The constructor picks a free port, launches the Python server and blocks on its first
 * stdout line as the readiness signal, then empties the tables. Every database helper goes through
 * Consultar, which opens a new SqlConnection per call and binds values as @p0, @p1 and so on.
 * Static helpers start Python processes, pick ports and write CSV files next to the program's
 * assembly. Dispose clears the connection pools, kills the server, waits for it to exit and
 * deletes its data folder.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace FenbeRio.Tests
{
    /// <summary>
    /// Starts stubs/sqlserver.py on a free port with a data folder of its own and a database LOJA,
    /// and gives the tests the rows they need. Every table is emptied when a test starts.
    /// </summary>
    public class SqlServerStandIn : IDisposable
    {
        public const string Usuario = "sa";
        public const string Senha = "Senha@123";
        public string Servidor { get; private set; }
        public string ConnectionString { get; private set; }

        private readonly Process servidor;
        /// <summary>
        /// The GUID in "N" format (32 hex digits) gives each fixture a folder of its own.
        /// </summary>
        private readonly string pastaDados = Path.Combine(Path.GetTempPath(), "fenberio-" + Guid.NewGuid().ToString("N"));

        public SqlServerStandIn()
        {
            int porta = PortaLivre();
            servidor = Iniciar(Path.Combine(PastaStubs(), "sqlserver.py"), string.Format("--port {0} --data {1} --user {2} --password {3} --create LOJA", porta, pastaDados, Usuario, Senha));
            // "host,port" is SqlClient's Data Source syntax for a TCP port.
            Servidor = "127.0.0.1," + porta;
            ConnectionString = new SqlConnectionStringBuilder { DataSource = Servidor, InitialCatalog = "LOJA", UserID = Usuario, Password = Senha }.ConnectionString;
            // ReadLine blocks until the script prints its first line, which must begin with
            // "listening".
            if (!servidor.StandardOutput.ReadLine().StartsWith("listening"))
                throw new InvalidOperationException("sqlserver.py did not start");
            // Limpar runs SQL, so it can only come after the readiness line.
            Limpar();
        }

        /// <summary>
        /// Starts /usr/bin/python3 (Debian's, which has aiosmtpd) unbuffered with its output read
        /// by the caller.
        /// </summary>
        public static Process Iniciar(string script, string argumentos)
        {
            // "-u" makes Python flush each line immediately, so ReadLine and OutputDataReceived
            // see output as it is printed; redirection requires UseShellExecute false.
            var info = new ProcessStartInfo("/usr/bin/python3", "-u " + script + " " + argumentos)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            return Process.Start(info);
        }

        /// <summary>
        /// A free port below 32768: ConfigLinkPgto reads the SMTP port as an Int16.
        /// </summary>
        public static int PortaLivre()
        {
            // Random.Next excludes its upper bound, so candidate ports run from 20000 to 32766; a
            // port that fails to bind is skipped and another is tried.
            var random = new Random();
            while (true)
            {
                var listener = new TcpListener(IPAddress.Loopback, random.Next(20000, 32767));
                try
                {
                    listener.Start();
                    return ((IPEndPoint)listener.LocalEndpoint).Port;
                }
                catch (SocketException)
                {
                }
                finally
                {
                    // Stop releases the port in both cases, so the caller gets a port number, not
                    // a held socket.
                    listener.Stop();
                }
            }
        }

        private static string PastaStubs()
        {
            var pasta = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // This walks up from the test's base directory until a folder contains
            // stubs/sqlserver.py.
            while (!File.Exists(Path.Combine(pasta.FullName, "stubs", "sqlserver.py")))
                pasta = pasta.Parent;
            return Path.Combine(pasta.FullName, "stubs");
        }

        public void Limpar()
        {
            // Only rows are deleted, and the list covers every table the helpers and tests write.
            foreach (string tabela in new[] { "LOJAS_VAREJO", "FILIAIS", "CADASTRO_CLI_FOR", "LOJA_VENDA", "PARAMETROS", "PARAMETROS_LOJA", "PARAMETROS_LOJA_TERMINAL" })
                Executar("DELETE FROM " + tabela);
        }

        /// <summary>
        /// A branch as ObterCodigoFilial finds it: store, branch and the branch's tax ID.
        /// </summary>
        public void CriarFilial(string codigoFilial, string cnpj)
        {
            // A branch is three rows linked by the name "FILIAL " plus its code: for "001",
            // FILIAIS gets "FILIAL 001", LOJAS_VAREJO maps 001 to that name, and CADASTRO_CLI_FOR
            // maps the name to the tax ID.
            Executar("INSERT INTO FILIAIS (FILIAL) VALUES (@p0)", "FILIAL " + codigoFilial);
            Executar("INSERT INTO LOJAS_VAREJO (CODIGO_FILIAL, FILIAL) VALUES (@p0, @p1)", codigoFilial, "FILIAL " + codigoFilial);
            Executar("INSERT INTO CADASTRO_CLI_FOR (NOME_CLIFOR, CGC_CPF) VALUES (@p0, @p1)", "FILIAL " + codigoFilial, cnpj);
        }

        public void RegistrarVenda(string codigoFilial, string terminal, DateTime data)
        {
            // Every parameter is bound as a string, so the date is sent as eight digits of year,
            // month and day.
            Executar("INSERT INTO LOJA_VENDA (CODIGO_FILIAL, TERMINAL, DATA_VENDA) VALUES (@p0, @p1, @p2)", codigoFilial, terminal, data.ToString("yyyyMMdd"));
        }

        public void Executar(string sql, params string[] valores)
        {
            // Statements run through the same reader path and any rows are discarded.
            Consultar(sql, valores);
        }

        /// <summary>
        /// The rows of a query, each value as text and NULL as null.
        /// </summary>
        public List<string[]> Consultar(string sql, params string[] valores)
        {
            var linhas = new List<string[]>();
            using (var conn = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                // Values bind by position: valores[0] becomes @p0, valores[1] becomes @p1.
                for (int i = 0; i < valores.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, valores[i]);
                conn.Open();
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        var linha = new string[rdr.FieldCount];
                        for (int i = 0; i < rdr.FieldCount; i++)
                            linha[i] = rdr.IsDBNull(i) ? null : rdr.GetString(i);
                        linhas.Add(linha);
                    }
                }
            }
            return linhas;
        }

        /// <summary>
        /// Writes a csv beside the program's assembly, where FileCSV looks for it.
        /// </summary>
        public static void EscreverCsv(string nome, params string[] linhas)
        {
            // LogUtil's assembly sits in the program's output folder, where the CSV readers look.
            string pasta = Path.GetDirectoryName(typeof(FenbeRio.Util.LogUtil).Assembly.Location);
            // Every old csv is deleted first, so only the file named in this call exists
            // afterwards, or none when the name is null.
            foreach (string antigo in Directory.GetFiles(pasta, "*.csv"))
                File.Delete(antigo);
            if (nome != null)
                File.WriteAllLines(Path.Combine(pasta, nome), linhas);
        }

        public void Dispose()
        {
            // Pooled connections are closed before the server process is killed.
            SqlConnection.ClearAllPools();
            servidor.Kill();
            servidor.WaitForExit();
            Directory.Delete(pastaDados, true);
        }
    }

    /// <summary>
    /// This binds the name "Banco" to the fixture, so each class marked [Collection("Banco")]
    /// receives the same instance in its constructor.
    /// </summary>
    [CollectionDefinition("Banco")]
    public class BancoCollection : ICollectionFixture<SqlServerStandIn>
    {
    }
}
