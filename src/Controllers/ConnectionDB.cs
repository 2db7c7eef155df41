/*
 * Builds a SQL Server connection string from registry settings, reads and writes parameter values
 * kept at global, store and store-plus-terminal levels, and supplies fixed lists of parameter
 * definitions for three product ids. CreateStringConn must run first on an instance, because it
 * caches the string in _ConnectionStringSQL and SetStrSQLParameter reads that cache to check
 * whether a row exists. GetStrSQLParameter and SetStrSQLParameter return SQL text rather than
 * running their main statement; that text can then be passed, with a connection string, to
 * SelectUniqueString, SelectQuery or ExecuteSQL. Each database method opens a new connection per
 * call, disposes it before returning, and logs the failures it catches while returning a fallback
 * value.
 */
using FenbeRio.Model;
using FenbeRio.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FenbeRio.Controllers
{
    /// <summary>
    /// Holds one piece of shared state, the connection string cached by CreateStringConn. The query
    /// methods take their connection string as an argument, so they work with whatever string the
    /// caller passes, cached or not. No connection stays open between calls.
    /// </summary>
    public class ConnectionDB
    {
        /// <summary>
        /// Used only inside CreateStringConn, where BuildBuffer is called first and its result is
        /// passed to LoadBuffer together with the registry value read into Vetor; the returned
        /// string becomes the password.
        /// </summary>
        private StringBuffer _StringBuffer = new StringBuffer();
        /// <summary>
        /// Written by CreateStringConn and read by SetStrSQLParameter for its existence check. It
        /// is null until CreateStringConn runs or a caller assigns it. While it is null or empty,
        /// SelectUniqueString returns "", so SetStrSQLParameter treats every store or terminal row
        /// as missing and builds an INSERT.
        /// </summary>
        public string _ConnectionStringSQL { get; set; }
        /// <summary>
        /// Reads server, database, authentication mode, user name and the value used to produce the
        /// password from the registry location selected by AppName. The result is cached in
        /// _ConnectionStringSQL and also returned. The AppName argument only chooses where the
        /// settings are read from; the application name written into the string comes from
        /// Program.AppName.
        /// </summary>
        public string CreateStringConn(string AppName)
        {


            // SqlConnectionStringBuilder formats each key=value pair itself and quotes values that
            // contain separators, so a server or database name with a semicolon does not need
            // escaping here.
            SqlConnectionStringBuilder sqlSB = new SqlConnectionStringBuilder();

            // Program.AppName, not the AppName parameter, is the application name that SQL Server
            // sees for connections made with this string.
            sqlSB.ApplicationName = Program.AppName;
            sqlSB.DataSource = RegistryUtil.LerRegistro("Server", AppName);
            sqlSB.InitialCatalog = RegistryUtil.LerRegistro("Database", AppName);

            // Only the exact registry text "1" turns on Windows authentication. Any other text,
            // such as "true" or "0", leaves SQL authentication in effect.
            bool TrustedConnection = RegistryUtil.LerRegistro("Windows authentication", AppName) == "1";

            string Usuario = RegistryUtil.LerRegistro("User name", AppName);
            // Vetor is the registry value handed to LoadBuffer. Pass is computed on every call,
            // even when Windows authentication is on and the password is never written into the
            // string.
            string Vetor = RegistryUtil.LerRegistro("Lx_hash_Service", AppName);
            string Pass = _StringBuffer.LoadBuffer(_StringBuffer.BuildBuffer(), Vetor);

            // With integrated security, SQL Server authenticates the Windows account running the
            // process, which is why the credential block below is skipped when TrustedConnection
            // is true.
            if (TrustedConnection)
            {
                sqlSB.IntegratedSecurity = true;
            }

            // Credentials are added only for SQL authentication with a user name that is not "".
            // Example: registry "1" for Windows authentication and user "sa" gives Integrated
            // Security=True and no credentials; registry "0" and user " sa " gives User ID=sa plus
            // the trimmed password. The check uses the untrimmed name, so a name made only of
            // spaces passes it and produces an empty User ID. With SQL authentication and an empty
            // name, the string carries neither credential.
            if (Usuario != "" && TrustedConnection == false)
            {
                sqlSB.UserID = Usuario.Trim();
                sqlSB.Password = Pass.Trim();
            }

            // The string is cached on the instance before it is returned, and later
            // SetStrSQLParameter calls on the same instance depend on this cache.
            this._ConnectionStringSQL = sqlSB.ConnectionString.Trim();
            return _ConnectionStringSQL;

        }
        /// <summary>
        /// Doubles every single quote so that the value can sit between the single quotes of a
        /// T-SQL string literal; O'BRIEN becomes O''BRIEN. A null input returns null, and C#
        /// concatenation turns null into nothing, so a null argument ends up as '' in the built
        /// statements.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds, without running it, a SELECT that resolves parameter values through a chain of
        /// fallbacks. In the terminal case the order is terminal value, then store value, then
        /// global current value, then global default. In the other case only the store level and
        /// the two global columns take part. An empty strParameter returns every parameter with its
        /// name in the first column; a non-empty one returns only that parameter's value.
        /// </summary>
        public string GetStrSQLParameter(string aplication, string strCodigoFilial, string strTerminal = "", string strParameter = "")
        {
            string strSQL = "";

            // The application name is upper-cased and compared with two fixed names. The terminal
            // branch needs both a matching name and a strTerminal that is not null or empty; a
            // matching name with no terminal falls through to the store-only query. aplication and
            // strCodigoFilial must not be null, because ToUpper and Trim are called on them
            // directly.
            if ((aplication.ToUpper() == "LINXPOS" || aplication.ToUpper() == "LINXPOS-E") && string.IsNullOrEmpty(strTerminal) == false)
            {
                // strParameter is tested after trimming, so a value made only of spaces counts as
                // empty and selects the form that lists every parameter.
                if (strParameter.Trim().Length > 0)
                {
                    // ISNULL replaces only NULL, so a terminal row whose VALOR_ATUAL is '' still
                    // wins over the store and global values. Example: no terminal row (the LEFT
                    // JOIN leaves C columns NULL), store value '5' and global current NULL give
                    // '5'. If the store row is also missing and the global current value is NULL,
                    // VALOR_DEFAULT is returned.
                    strSQL = "SELECT ISNULL(C.VALOR_ATUAL, ISNULL(B.VALOR_ATUAL, ISNULL(A.VALOR_ATUAL, A.VALOR_DEFAULT))) AS VALOR_ATUAL ";
                }
                else
                {
                    strSQL = "SELECT A.PARAMETRO, ISNULL(C.VALOR_ATUAL, ISNULL(B.VALOR_ATUAL, ISNULL(A.VALOR_ATUAL, A.VALOR_DEFAULT))) AS VALOR_ATUAL ";
                }

                // Both joins are LEFT JOINs, and the store and terminal filters sit in the ON
                // clauses rather than in a WHERE. This keeps every PARAMETROS row in the result,
                // with NULLs where no store or terminal row matches, which is what lets the ISNULL
                // chain fall back. The text ends without a trailing space, and the WHERE appended
                // later starts with one.
                strSQL = strSQL +
                        "FROM PARAMETROS A " +
                        "LEFT JOIN PARAMETROS_LOJA B ON A.PARAMETRO = B.PARAMETRO  AND B.CODIGO_FILIAL = '" + SqlText(strCodigoFilial.Trim()) + "' " +
                        "LEFT JOIN PARAMETROS_LOJA_TERMINAL C ON A.PARAMETRO = C.PARAMETRO AND C.CODIGO_FILIAL = '" + SqlText(strCodigoFilial.Trim()) + "' AND C.TERMINAL = '" + SqlText(strTerminal.Trim()) + "'";

            }
            else
            {
                // In this branch the value expression has no alias, so the result column is
                // unnamed. In the listing form PARAMETRO is still the first column and the
                // resolved value the second.
                if (strParameter.Trim().Length > 0)
                {
                    strSQL = "SELECT ISNULL(B.VALOR_ATUAL, ISNULL(A.VALOR_ATUAL, A.VALOR_DEFAULT)) ";
                }
                else
                {
                    strSQL = "SELECT A.PARAMETRO, ISNULL(B.VALOR_ATUAL, ISNULL(A.VALOR_ATUAL, A.VALOR_DEFAULT)) ";
                }
                // This is the same LEFT JOIN pattern with only the store level. Example: no store
                // row, global VALOR_ATUAL NULL and VALOR_DEFAULT 'N' give 'N'; a global
                // VALOR_ATUAL of '' gives '' instead, because '' is not NULL.
                strSQL = strSQL +
                    "FROM PARAMETROS A " +
                    "LEFT JOIN PARAMETROS_LOJA B ON A.PARAMETRO = B.PARAMETRO AND B.CODIGO_FILIAL = '" + SqlText(strCodigoFilial.Trim()) + "' ";
            }

            // The emptiness test trims strParameter, but the WHERE uses the value as passed, with
            // quotes doubled by SqlText and no trimming.
            if (strParameter.Trim().Length > 0)
                strSQL = strSQL + " WHERE A.PARAMETRO = '" + SqlText(strParameter) + "'";

            return strSQL;
        }
        /// <summary>
        /// Returns an UPDATE or INSERT that sets one parameter value at the level chosen by the
        /// arguments; it does not run that statement. Unlike GetStrSQLParameter it does query the
        /// database: it runs a SELECT through SelectUniqueString on _ConnectionStringSQL to choose
        /// between UPDATE and INSERT, so CreateStringConn must have run on this instance first. The
        /// AppName argument is not read in the body.
        /// </summary>
        public string SetStrSQLParameter(string strParameter, string AppName, string strCodigoFilial = "", string strTerminal = "", string strValor = "")
        {
            string strSQL = "";

            // The level follows whichever arguments are set. No store code selects PARAMETROS, a
            // store code alone selects PARAMETROS_LOJA, and a store code with a terminal selects
            // PARAMETROS_LOJA_TERMINAL. A terminal given without a store code is ignored, and the
            // global table is chosen.
            string Tabela = string.IsNullOrEmpty(strCodigoFilial) ? "PARAMETROS" : (string.IsNullOrEmpty(strTerminal) ? "PARAMETROS_LOJA" : "PARAMETROS_LOJA_TERMINAL");
            // The WHERE clause is built once and used both for the existence check and for the
            // UPDATE, so the SELECT and the UPDATE address the same row key.
            string strWhere = " WHERE PARAMETRO = '" + SqlText(strParameter) + "' ";
            // Example: parameter X, store 000123 and no terminal give WHERE PARAMETRO = 'X' AND
            // CODIGO_FILIAL = '000123'. Adding terminal 02 appends AND TERMINAL = '02' and
            // switches the table to the terminal level.
            if (Tabela == "PARAMETROS_LOJA")
                strWhere = strWhere + "AND CODIGO_FILIAL = '" + SqlText(strCodigoFilial) + "' ";
            else if (Tabela == "PARAMETROS_LOJA_TERMINAL")
                strWhere = strWhere + "AND CODIGO_FILIAL = '" + SqlText(strCodigoFilial) + "' AND TERMINAL = '" + SqlText(strTerminal) + "' ";

            // SelectUniqueString returns "1" when a matching row exists, null when no row comes
            // back, and "" when the connection string is empty or the query fails. Only a result
            // that is neither null nor "" counts as existing, so a failed check leads to an INSERT
            // at the store and terminal levels.
            string sExiste = SelectUniqueString(_ConnectionStringSQL, "SELECT 1 AS VALOR FROM " + Tabela + strWhere);



            // The global table is always given an UPDATE and never an INSERT, whatever the check
            // returned. A parameter missing from PARAMETROS therefore gets an UPDATE that matches
            // no rows. Existing store and terminal rows are updated in place.
            if (string.IsNullOrEmpty(sExiste) == false || Tabela == "PARAMETROS")
                strSQL = "UPDATE " + Tabela + " SET VALOR_ATUAL = '" + SqlText(strValor) + "' " + strWhere;
            else
            {
                // A new store row gets PERMITE_ALTERAR_NA_LOJA = 1, and a new terminal row gets
                // PERMITE_ALTERAR_NO_TERMINAL = 1. Columns not listed take whatever the table
                // definition supplies.
                if (Tabela == "PARAMETROS_LOJA")
                    strSQL = "INSERT INTO " + Tabela + " (PARAMETRO, CODIGO_FILIAL, VALOR_ATUAL, PERMITE_ALTERAR_NA_LOJA) " +
                                "VALUES('" + SqlText(strParameter) + "' , '" + SqlText(strCodigoFilial) + "' , '" + SqlText(strValor) + "', 1)";
                else
                    strSQL = "INSERT INTO " + Tabela + " (PARAMETRO, CODIGO_FILIAL, TERMINAL, VALOR_ATUAL, PERMITE_ALTERAR_NO_TERMINAL) " +
                    "VALUES('" + SqlText(strParameter) + "' , '" + SqlText(strCodigoFilial) + "' , '" + SqlText(strTerminal) + "' , '" + SqlText(strValor) + "', 1)";
            }

            return strSQL;
        }
        /// <summary>
        /// Runs a query and returns the first column of the last row read, trimmed, as a string.
        /// The results are: "" for an empty connection string or any caught exception (logged with
        /// the query text), null when the query yields no rows, and the value's text otherwise.
        /// </summary>
        public string SelectUniqueString(string sqlCon, string sql)
        {
            string strResult = null;

            if (string.IsNullOrEmpty(sqlCon))
                return "";

            using (SqlConnection conn = new SqlConnection(sqlCon))
            {
                SqlCommand cmd = conn.CreateCommand();

                // With a null sql, CommandText stays empty. ExecuteReader then throws inside the
                // try, so the call ends in the catch, returns "" and writes a log entry.
                if (sql != null)
                    cmd.CommandText = sql;

                cmd.CommandType = CommandType.Text;

                try
                {
                    // Open is inside the try, so an unreachable server or a login failure is
                    // reported the same way as a bad query: a log entry and "".
                    conn.Open();

                    SqlDataReader sqlDataReader = cmd.ExecuteReader();

                    // Every row is read, and each one overwrites strResult, so with several rows
                    // the last one wins. A query that must return one specific value has to be
                    // written to return a single row.
                    while (sqlDataReader.Read())
                    {
                        string columnName = sqlDataReader.GetName(0);
                        // A SQL NULL comes back as DBNull, whose ToString is "". A NULL value
                        // therefore cannot be told apart from an empty string or from a failure.
                        strResult = sqlDataReader[columnName].ToString().Trim();
                    }
                }
                catch (Exception e)
                {
                    strResult = "";
                    LogUtil.LogWriter("Erro ao tentar executar a query abaixo \\n" + sql + "\n Erro: " + e.Message);
                }
                finally
                {
                    // Close runs on both paths. The using block then disposes the connection, and
                    // closing a SqlConnection that is already closed does not throw.
                    conn.Close();
                }
            }

            // strResult starts as null and keeps that value when the reader yields no rows. That
            // is the one case that returns null instead of a string.
            return strResult;
        }
        /// <summary>
        /// Runs a non-query statement and reports the outcome as a bool: true after ExecuteNonQuery
        /// returns, false when a SqlException is caught and logged. Exceptions of other types are
        /// not caught here and reach the caller, for example the ArgumentException that the
        /// SqlConnection constructor throws for a malformed connection string, or a null or empty
        /// connection string failing in Open.
        /// </summary>
        public bool ExecuteSQL(string sqlCon, string sql)
        {
            bool retorno = false;

            try
            {

                using (SqlConnection conn = new SqlConnection(sqlCon))
                {
                    // Open is inside the try, so a login or network failure surfaces as a
                    // SqlException and yields false.
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.CommandType = CommandType.Text;
                    // Gives the statement up to 200 seconds, against the ADO.NET default of 30,
                    // before a timeout SqlException is raised and caught below.
                    cmd.CommandTimeout = 200;
                    cmd.ExecuteNonQuery();
                    conn.Close();
                    // retorno becomes true only after the statement has run. The affected-row
                    // count returned by ExecuteNonQuery is discarded, so an UPDATE that matches no
                    // rows still returns true.
                    retorno = true;
                }

            }
            catch (SqlException e)
            {
                // The log entry holds fixed text and the error message but not the SQL that
                // failed, unlike the entries written by the query methods.
                LogUtil.LogWriter("Erro ao tentar executar a atualização da Licença Beltaro TEF \\n\n Erro: " + e.Message);
                retorno = false;
            }

            return retorno;
        }
        /// <summary>
        /// Tests a connection string by opening a connection and disposing it right away. It
        /// returns true on success and false on any exception, and logs the outcome in both cases.
        /// Because it catches Exception, a malformed or empty connection string also yields false
        /// instead of throwing.
        /// </summary>
        public bool Conectar(string connectionString)
        {
            bool retorno = false;

            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    retorno = true;
                    LogUtil.LogWriter("Conexão com banco de dados realizada com sucesso.");
                }
            }
            catch (Exception ex)
            {
                LogUtil.LogWriter("Falha na conexão com banco de dados. Erro:" + ex.Message);
            }

            return retorno;
        }
        /// <summary>
        /// Returns the fixed parameter definitions for a product id: six for 1, sixteen for 2, four
        /// for 3, and an empty list for any other value. A new list is built on every call, so
        /// callers can change it without affecting later calls. Each entry pairs a parameter name
        /// with a default value and an ExcelColumn number. Ids 1 and 2 also carry an INSERT script
        /// for PARAMETROS; id 3 carries empty scripts.
        /// </summary>
        public List<ListaParametros> ListParameters(int IdProduct)
        {

            var ListaParam = new List<ListaParametros>();

            //CONFIGURAÇÕES PARAMETROS QRLINX
            if (IdProduct == 1)
            {
                // In the id 1 scripts each flag column gets a quoted '0' or '1', and both
                // PENULT_ATUALIZACAO and ULT_ATUALIZACAO get GETDATE(). VALOR_DEFAULT and
                // VALOR_ATUAL are inserted as '', so ValorPadrao is not written by the script.
                // Read back through GetStrSQLParameter, such a row resolves to '', because '' is
                // not NULL and ISNULL does not fall through to VALOR_DEFAULT.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 3,
                    Parametro = "QRLINX_KEY",
                    ValorPadrao = "YOUR_QRLINX_KEY",
                    ScriptInsert = " " +
                      "INSERT INTO DBO.PARAMETROS " +
                            "(PARAMETRO, " +
                            "PENULT_ATUALIZACAO, " +
                            "VALOR_DEFAULT, " +
                            "ULT_ATUALIZACAO, " +
                            "VALOR_ATUAL, " +
                            "DESC_PARAMETRO, " +
                            "TIPO_DADO, " +
                            "RANGE_VALOR_ATUAL, " +
                            "GLOBAL, " +
                            "ESCOPO, " +
                            "POR_USUARIO_OK, " +
                            "NOTA_PROGRAMADOR, " +
                            "PERMITE_POR_EMPRESA, " +
                            "ENVIA_PARA_LOJA, " +
                            "PERMITE_POR_LOJA, " +
                            "PERMITE_POR_TERMINAL, " +
                            "PERMITE_ALTERAR_NA_LOJA, " +
                            "PERMITE_ALTERAR_NO_TERMINAL, " +
                            "ENVIA_PARA_REPRESENTANTE, " +
                            "PERMITE_POR_REPRESENTANTE, " +
                            "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                        " VALUES " +
                        "('QRLINX_KEY', " +
                        "GETDATE(), " +
                        "'', " +
                        "GETDATE(), " +
                        "'', " +
                        "'SENHA DO QRLINX.', " +
                        "'C', " +
                        "'', " +
                        "'0', " +
                        "'0', " +
                        "'0', " +
                        "'', " +
                        "'1', " +
                        "'1', " +
                        "'1', " +
                        "'0', " +
                        "'0', " +
                        "'0', " +
                        "'0', " +
                        "'0', " +
                        "'0' )",
                        Terminal = false
                });

                // In id 1, Terminal = true is set on exactly the entries whose script sets
                // PERMITE_POR_TERMINAL, the fourth of the trailing flag values, to '1'. This entry
                // and the last one are those two. Keep the flag and the script in step when
                // changing either.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 2,
                    Parametro = "QRLINX_POS_DESCRIPTION",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO DBO.PARAMETROS (" +
                                    "PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                "   VALUES ('QRLINX_POS_DESCRIPTION'," +
                                        "GETDATE(),'',GETDATE(),'','CONFIGURA O POS_DESCRIPTION DO TERMINAL PARA ATIVACAO NO QRLINX.'," +
                                        "'C','','0','0','0'," +
                                        "'CONFIGURA O POS_DESCRIPTION DO TERMINAL PARA ATIVACAO NO QRLINX.', " +
                                        "'1','1','1','1'," +
                                        "'0','0','0','0','0' ) ",
                    Terminal = true

                });
                // The flags differ from the other id 1 entries: PERMITE_ALTERAR_NA_LOJA and
                // PERMITE_ALTERAR_NO_TERMINAL are '1', while PERMITE_POR_TERMINAL stays '0'. When
                // editing any script here, the VALUES list must keep the same 21 positions as the
                // column list, because SQL Server pairs columns and values by position.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 4,
                    Parametro = "QRLINX_URL",
                    ValorPadrao = "https://api.walletgateway.example/v1",
                    ScriptInsert = "INSERT INTO DBO.PARAMETROS (" +
                                   "PARAMETRO," +
                                   "PENULT_ATUALIZACAO," +
                                   "VALOR_DEFAULT," +
                                   "ULT_ATUALIZACAO," +
                                   "VALOR_ATUAL," +
                                   "DESC_PARAMETRO," +
                                   "TIPO_DADO," +
                                   "RANGE_VALOR_ATUAL," +
                                   "GLOBAL,ESCOPO, " +
                                   "POR_USUARIO_OK," +
                                   "NOTA_PROGRAMADOR," +
                                   "PERMITE_POR_EMPRESA," +
                                   "ENVIA_PARA_LOJA," +
                                   "PERMITE_POR_LOJA," +
                                   "PERMITE_POR_TERMINAL," +
                                   "PERMITE_ALTERAR_NA_LOJA," +
                                   "PERMITE_ALTERAR_NO_TERMINAL, " +
                                   "ENVIA_PARA_REPRESENTANTE," +
                                   "PERMITE_POR_REPRESENTANTE," +
                                   "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                   " VALUES ('QRLINX_URL'," +
                                   "GETDATE(),'',GETDATE(),'','URL UTILIZADA NO QRLINX.'," +
                                   "'C','','0','0','0','URL UTILIZADA NO QRLINX.'," +
                                   "'1','1','1','0','1','1','0','0','0' ) ",
                    Terminal = false
                });
                // Column and function names are written in lower case here. Whether identifier
                // case matters depends on the database collation; under a case-insensitive
                // collation they match the upper-case names used elsewhere.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 5,
                    Parametro = "QRLINX_TARGET",
                    ValorPadrao = "beltaro",
                    ScriptInsert = " " +
                   "INSERT INTO dbo.parametros (" +
                         "parametro, " +
                         "penult_atualizacao, " +
                         "valor_default, " +
                         "ult_atualizacao, " +
                         "valor_atual, " +
                         "desc_parametro, " +
                         "tipo_dado, " +
                         "range_valor_atual, " +
                         "global, " +
                         "escopo, " +
                         "por_usuario_ok, " +
                         "nota_programador, " +
                         "permite_por_empresa, " +
                         "envia_para_loja, " +
                         "permite_por_loja, " +
                         "permite_por_terminal, " +
                         "permite_alterar_na_loja, " +
                         "permite_alterar_no_terminal, " +
                         "envia_para_representante, " +
                         "permite_por_representante, " +
                         "permite_alterar_no_representante) " +
                    " VALUES ('QRLINX_TARGET', " +
                            "Getdate(), " +
                            "'', " +
                            "Getdate(), " +
                            "'', " +
                            "'Configuracao QRLINX', " +
                            "'C'," +
                            "''," +
                            "'0'," +
                            "'0'," +
                            "'0'," +
                            "''," +
                            "'1'," +
                            "'1'," +
                            "'1'," +
                            "'0'," +
                            "'0'," +
                            "'0'," +
                            "'0'," +
                            "'0'," +
                            "'0' )  ",
                    Terminal = false
                });
                // The column layout and flag values are the same as the first entry; only the
                // name, description, default and column number change.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 6,
                    Parametro = "QRLINX_CHANNEL",
                    ValorPadrao = "beltaro-pos",
                    ScriptInsert = " " +
                    "INSERT INTO DBO.PARAMETROS (" +
                        "PARAMETRO, " +
                        "PENULT_ATUALIZACAO, " +
                        "VALOR_DEFAULT, " +
                        "ULT_ATUALIZACAO, " +
                        "VALOR_ATUAL, " +
                        "DESC_PARAMETRO, " +
                        "TIPO_DADO, " +
                        "RANGE_VALOR_ATUAL, " +
                        "GLOBAL, " +
                        "ESCOPO, " +
                        "POR_USUARIO_OK, " +
                        "NOTA_PROGRAMADOR, " +
                        "PERMITE_POR_EMPRESA, " +
                        "ENVIA_PARA_LOJA, " +
                        "PERMITE_POR_LOJA, " +
                        "PERMITE_POR_TERMINAL, " +
                        "PERMITE_ALTERAR_NA_LOJA, " +
                        "PERMITE_ALTERAR_NO_TERMINAL, " +
                        "ENVIA_PARA_REPRESENTANTE, " +
                        "PERMITE_POR_REPRESENTANTE, " +
                        "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                    " VALUES      (" +
                        "'QRLINX_CHANNEL', " +
                        "GETDATE(), " +
                        "'', " +
                        "GETDATE(), " +
                        "'', " +
                        "'IDENTIFICACAO DO PDV NO QRLINX', " +
                        "'C', " +
                        "'', " +
                        "'0', " +
                        "'0', " +
                        "'0', " +
                        "'', " +
                        "'1', " +
                        "'1', " +
                        "'1', " +
                        "'0', " +
                        "'0', " +
                        "'0', " +
                        "'0', " +
                        "'0', " +
                        "'0' " +
                        ") ",
                    Terminal = false
                });
                // ValorPadrao is two spaces rather than an empty string, so code that trims it
                // sees it as empty and code that does not trim it sees a non-empty value. Terminal
                // is true, matching PERMITE_POR_TERMINAL '1' in the script.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 7,
                    Parametro = "QRLINX_POS_ID",
                    ValorPadrao = "  ",
                    ScriptInsert = "INSERT INTO dbo.parametros(" +
                                        "parametro," +
                                        "penult_atualizacao," +
                                        "valor_default," +
                                        "ult_atualizacao," +
                                        "valor_atual," +
                                        "desc_parametro," +
                                        "tipo_dado," +
                                        "range_valor_atual," +
                                        "global," +
                                        "escopo, " +
                                        "por_usuario_ok," +
                                        "nota_programador," +
                                        "permite_por_empresa," +
                                        "envia_para_loja," +
                                        "permite_por_loja," +
                                        "permite_por_terminal," +
                                        "permite_alterar_na_loja," +
                                        "permite_alterar_no_terminal, " +
                                        "envia_para_representante," +
                                        "permite_por_representante," +
                                        "permite_alterar_no_representante) " +
                                " VALUES ('QRLINX_POS_ID'," +
                                        "Getdate()," +
                                        "''," +
                                        "Getdate()," +
                                        "''," +
                                        "'Grava o POS_ID do terminal apos ativacao no QRLINX.'," +
                                        "'C'," +
                                        "''," +
                                        "'0'," +
                                        "'0'," +
                                        "'0'," +
                                        "'Grava o POS_ID do terminal apos ativacao no QRLINX.'," +
                                        "'1', " +
                                        "'1'," +
                                        "'1'," +
                                        "'1'," +
                                        "'0'," +
                                        "'0'," +
                                        "'0'," +
                                        "'0'," +
                                        "'0' " +
                                        ") ",
                    Terminal = true
                });
            }
            //CONFIGURAÇÕES PARAMETROS LINKPAY
            if (IdProduct == 2)
            {

                // The id 2 scripts use a different layout from id 1. NOTA_PROGRAMADOR comes after
                // GLOBAL and before ESCOPO, flags are unquoted integers, and PENULT_ATUALIZACAO is
                // CAST(0 AS DATETIME), the datetime zero point. No id 2 entry sets Terminal, so it
                // keeps the ListaParametros default. The script's VALOR_ATUAL and ValorPadrao are
                // separate values: here the script writes '.F.' while ValorPadrao holds '.T.'.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 12,
                    Parametro = "LINXPAY_HABILITA",
                    ValorPadrao = ".T.",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                "(PARAMETRO, " +
                                "PENULT_ATUALIZACAO, " +
                                "VALOR_DEFAULT, " +
                                "ULT_ATUALIZACAO, " +
                                "VALOR_ATUAL, " +
                                "DESC_PARAMETRO, " +
                                "TIPO_DADO, " +
                                "RANGE_VALOR_ATUAL, " +
                                "GLOBAL, " +
                                "NOTA_PROGRAMADOR, " +
                                "ESCOPO, " +
                                "POR_USUARIO_OK, " +
                                "PERMITE_POR_EMPRESA, " +
                                "ENVIA_PARA_LOJA, " +
                                "PERMITE_POR_LOJA, " +
                                "PERMITE_POR_TERMINAL, " +
                                "PERMITE_ALTERAR_NA_LOJA, " +
                                "PERMITE_ALTERAR_NO_TERMINAL, " +
                                "ENVIA_PARA_REPRESENTANTE, " +
                                "PERMITE_POR_REPRESENTANTE, " +
                                "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                " VALUES" +
                                "('LINXPAY_HABILITA', " +
                                "CAST(0 AS DATETIME), " +
                                "'', " +
                                "GETDATE(), " +
                                "'.F.', " +
                                "'HABILITA O SERVIÇO LINXPAY NA LOJA', " +
                                "'L', " +
                                "'', " +
                                "0, " +
                                "'', " +
                                "0, " +
                                "0, " +
                                "1 , " +
                                "1, " +
                                "1, " +
                                "0, " +
                                "1, " +
                                "0, " +
                                "0, " +
                                "0, " +
                                "0)"
                });
                // Every id 2 entry uses the same column list and the same flags:
                // PERMITE_POR_EMPRESA, ENVIA_PARA_LOJA, PERMITE_POR_LOJA and
                // PERMITE_ALTERAR_NA_LOJA are 1 and the rest are 0. The entries differ only in
                // name, description, TIPO_DADO and VALOR_ATUAL.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 11,
                    Parametro = "LINXPAY_URL",
                    ValorPadrao = "https://gateway.payments.example/",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                "(PARAMETRO, " +
                                "PENULT_ATUALIZACAO, " +
                                "VALOR_DEFAULT, " +
                                "ULT_ATUALIZACAO, " +
                                "VALOR_ATUAL, DESC_PARAMETRO, " +
                                "TIPO_DADO, " +
                                "RANGE_VALOR_ATUAL, " +
                                "GLOBAL, " +
                                "NOTA_PROGRAMADOR, " +
                                "ESCOPO, " +
                                "POR_USUARIO_OK, " +
                                "PERMITE_POR_EMPRESA, " +
                                "ENVIA_PARA_LOJA, " +
                                "PERMITE_POR_LOJA, " +
                                "PERMITE_POR_TERMINAL, " +
                                "PERMITE_ALTERAR_NA_LOJA, " +
                                "PERMITE_ALTERAR_NO_TERMINAL, " +
                                "ENVIA_PARA_REPRESENTANTE, " +
                                "PERMITE_POR_REPRESENTANTE, " +
                                "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                               " VALUES" +
                                "('LINXPAY_URL', " +
                                "CAST(0 AS DATETIME), " +
                                "'', " +
                                "GETDATE(), " +
                                "'', " +
                                "'PARAMETRO PARA CADASTRAR URL DO SERVIÇO LINXPAY', " +
                                "'C', " +
                                "'', " +
                                "0, " +
                                "'', " +
                                "0, " +
                                "0, " +
                                "1, " +
                                "1, " +
                                "1, " +
                                "0, " +
                                "1, " +
                                "0, " +
                                "0, " +
                                "0, " +
                                "0) "
                });
                // ValorPadrao is empty, and the script writes '' to both VALOR_DEFAULT and
                // VALOR_ATUAL. GetStrSQLParameter therefore resolves this parameter to '' until a
                // store value is set, because '' stops the ISNULL chain.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 9,
                    Parametro = "LINXPAY_CHAVESECRETA",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                "(PARAMETRO, " +
                                "PENULT_ATUALIZACAO, " +
                                "VALOR_DEFAULT, " +
                                "ULT_ATUALIZACAO, " +
                                "VALOR_ATUAL, " +
                                "DESC_PARAMETRO, " +
                                "TIPO_DADO, " +
                                "RANGE_VALOR_ATUAL, " +
                                "GLOBAL, " +
                                 "NOTA_PROGRAMADOR, " +
                                "ESCOPO, " +
                                "POR_USUARIO_OK, " +
                                "PERMITE_POR_EMPRESA, " +
                                "ENVIA_PARA_LOJA, " +
                                "PERMITE_POR_LOJA, " +
                                "PERMITE_POR_TERMINAL, " +
                                "PERMITE_ALTERAR_NA_LOJA, " +
                                "PERMITE_ALTERAR_NO_TERMINAL, " +
                                "ENVIA_PARA_REPRESENTANTE, " +
                                "PERMITE_POR_REPRESENTANTE, " +
                                "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                               "VALUES" +
                                "('LINXPAY_CHAVESECRETA', " +
                                "CAST(0 AS DATETIME), " +
                                "'', " +
                                "GETDATE(), " +
                                "'', " +
                                "'PARAMETRO PARA CADASTRAR CODIDO DE IDENTIFICAÇÃO DO SERVIÇO LINXPAY', " +
                                "'C', " +
                                "'', " +
                                "0, " +
                                "'', " +
                                "0, " +
                                "0, " +
                                "1 , " +
                                "1, " +
                                "1, " +
                                "0, " +
                                "1, " +
                                "0, " +
                                "0, " +
                                "0, " +
                                "0)"
                });
                // The last two values are split across the pieces "0," and " 0)". Joined, they
                // give the same ending as the other entries, so the VALUES list still has 21
                // positions.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 10,
                    Parametro = "LINXPAY_SENHA",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                "(PARAMETRO, " +
                                "PENULT_ATUALIZACAO, " +
                                "VALOR_DEFAULT, " +
                                "ULT_ATUALIZACAO, " +
                                "VALOR_ATUAL, " +
                                "DESC_PARAMETRO, " +
                                "TIPO_DADO, " +
                                "RANGE_VALOR_ATUAL, " +
                                "GLOBAL, " +
                                "NOTA_PROGRAMADOR, " +
                                "ESCOPO, " +
                                "POR_USUARIO_OK, " +
                                "PERMITE_POR_EMPRESA, " +
                                "ENVIA_PARA_LOJA, " +
                                "PERMITE_POR_LOJA, " +
                                "PERMITE_POR_TERMINAL, " +
                                "PERMITE_ALTERAR_NA_LOJA, " +
                                "PERMITE_ALTERAR_NO_TERMINAL, " +
                                "ENVIA_PARA_REPRESENTANTE, " +
                                "PERMITE_POR_REPRESENTANTE, " +
                                "PERMITE_ALTERAR_NO_REPRESENTANTE)" +
                                " VALUES" +
                                "('LINXPAY_SENHA', " +
                                "CAST(0 AS DATETIME), " +
                                "'', " +
                                "GETDATE(), " +
                                "'', " +
                                "'PARAMETRO PARA CADASTRAR SENHA DA LOJA NO LINXPAY', " +
                                "'C', " +
                                "'', " +
                                "0, " +
                                "'', " +
                                "0, " +
                                "0, " +
                                "1, " +
                                "1, " +
                                "1, " +
                                "0, " +
                                "1, " +
                                "0, " +
                                "0, " +
                                "0," +
                                " 0)"
                });
                // The trailing values sit on one line but fill the same 15 positions as in the
                // other id 2 entries, from TIPO_DADO 'C' to the final 0.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 8,
                    Parametro = "LINXPAY_USUARIO",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    " VALUES" +
                                    "('LINXPAY_USUARIO', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'PARAMETRO PARA CADASTRAR USUARIO DA LOJA NO LINXPAY', " +
                                    "'C', '', 0, '', 0, 0, 1, 1, 1, 0, 1, 0, 0, 0, 0)"
                });
                // ExcelColumn numbers do not follow list order. This entry, the sixth one added
                // for id 2, carries 1, so anything that needs column order has to sort by
                // ExcelColumn rather than rely on position in the list.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 1,
                    Parametro = "LINXPAY_EMAIL",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_EMAIL', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'E-MAIL PARA ENVIO DAS MENSAGENS DO LINXPAY PARA O CLIENTE', " +
                                    "'C', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });
                // TIPO_DADO is 'L' here, while the neighbouring mail settings use 'C' or 'I'.
                // VALOR_ATUAL is still inserted as ''.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 3,
                    Parametro = "LINXPAY_EMAIL_AUTENTICA",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_EMAIL_AUTENTICA', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'SENHA DO E-MAIL PARA ENVIO DAS MENSAGENS DO LINXPAY PARA O CLIENTE', " +
                                    "'L', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });
                // This entry and the installment-count entry further down are the two id 2 entries
                // with TIPO_DADO 'I'. Even so, the value inserted here is the empty string.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 4,
                    Parametro = "LINXPAY_EMAIL_PORTA",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_EMAIL_PORTA', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'PORTA DO SERVIDOR DE E-MAIL PARA ENVIO DAS MENSAGENS DO LINXPAY PARA O CLIENTE', " +
                                    "'I', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });
                // Apart from its name, description and ExcelColumn 2, this entry is identical to
                // the mail entries around it, including TIPO_DADO 'C'.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 2,
                    Parametro = "LINXPAY_EMAIL_SENHA",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                   "NOTA_PROGRAMADOR, " +
                                   "ESCOPO, " +
                                   "POR_USUARIO_OK, " +
                                   "PERMITE_POR_EMPRESA, " +
                                   "ENVIA_PARA_LOJA, " +
                                   "PERMITE_POR_LOJA, " +
                                   "PERMITE_POR_TERMINAL, " +
                                   "PERMITE_ALTERAR_NA_LOJA, " +
                                   "PERMITE_ALTERAR_NO_TERMINAL, " +
                                   "ENVIA_PARA_REPRESENTANTE, " +
                                   "PERMITE_POR_REPRESENTANTE, " +
                                   "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                   "VALUES" +
                                    "('LINXPAY_EMAIL_SENHA', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'SENHA DO E-MAIL PARA ENVIO DAS MENSAGENS DO LINXPAY PARA O CLIENTE', " +
                                    "'C', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });
                // Same layout and flags as the rest of id 2. ValorPadrao and both value columns
                // are empty, so the server address has to be supplied later.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 5,
                    Parametro = "LINXPAY_SERVIDOR_EMAIL",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_SERVIDOR_EMAIL', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'ENDEREÇO DO SERVIDOR DE E-MAIL (SMTP)', " +
                                    "'C', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });
                // Here the script's VALOR_ATUAL 'A' equals ValorPadrao, so the row is inserted
                // already holding that value. Along with the first id 2 entry, it is the only case
                // where the script writes a non-empty string into VALOR_ATUAL.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 13,
                    Parametro = "LINXPAY_TIPO_PGTO",
                    ValorPadrao = "A",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_TIPO_PGTO', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'A', " +
                                    "'TIPO PGTO VINCULADO NA OPERAÇÃO DO LINXPAY', " +
                                    "'C', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });
                // The VALOR_ATUAL position is built as the C# int 1 plus ", ", which concatenates
                // to the text 1, without quotes. SQL Server therefore receives a numeric literal
                // rather than a string literal there. ValorPadrao for this entry is "6", and
                // VALOR_DEFAULT in the script is ''.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 7,
                    Parametro = "LINXPAY_PARCELA_PGTO",
                    ValorPadrao = "6",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_PARCELA_PGTO', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    1 + ", " +
                                    "'PARAMETRO PARA CADASTRAR NUMERO MAXIMO DE PARCELAS DO PGTO NO SERVIÇO LINXPAY', " +
                                    "'I', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });
                // Same layout and flags as the rest of id 2. ValorPadrao and the inserted values
                // are empty.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 6,
                    Parametro = "LINXPAY_URL_PAYMENT",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_URL_PAYMENT', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'PARAMETRO PARA CADASTRAR URL PARA PAGAMENTO NO SERVIÇO LINXPAY', " +
                                    "'C', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });

                // This entry and the next two all use ExcelColumn 14, so a lookup by column number
                // alone does not pick out one of them.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 14,
                    Parametro = "LINXPAY_URL_SHOPPING",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_URL_SHOPPING', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'PARAMETRO PARA CADASTRAR URL PARA COMPRAS NO SERVIÇO LINXPAY', " +
                                    "'C', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });

                // Shares ExcelColumn 14 with the entries before and after it. Its script follows
                // the common id 2 layout.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 14,
                    Parametro = "LINXPAY_URL_RETURN",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_URL_RETURN', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'PARAMETRO PARA CADASTRAR URL PARA CONFIRMAÇÃO DO RETORNO NO SERVIÇO LINXPAY', " +
                                    "'C', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });

                // The last id 2 entry, also on ExcelColumn 14, with the same flags and empty
                // values as most of the group.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 14,
                    Parametro = "LINXPAY_URL_NOTIFICATION",
                    ValorPadrao = "",
                    ScriptInsert = "INSERT INTO PARAMETROS " +
                                    "(PARAMETRO, " +
                                    "PENULT_ATUALIZACAO, " +
                                    "VALOR_DEFAULT, " +
                                    "ULT_ATUALIZACAO, " +
                                    "VALOR_ATUAL, " +
                                    "DESC_PARAMETRO, " +
                                    "TIPO_DADO, " +
                                    "RANGE_VALOR_ATUAL, " +
                                    "GLOBAL, " +
                                    "NOTA_PROGRAMADOR, " +
                                    "ESCOPO, " +
                                    "POR_USUARIO_OK, " +
                                    "PERMITE_POR_EMPRESA, " +
                                    "ENVIA_PARA_LOJA, " +
                                    "PERMITE_POR_LOJA, " +
                                    "PERMITE_POR_TERMINAL, " +
                                    "PERMITE_ALTERAR_NA_LOJA, " +
                                    "PERMITE_ALTERAR_NO_TERMINAL, " +
                                    "ENVIA_PARA_REPRESENTANTE, " +
                                    "PERMITE_POR_REPRESENTANTE, " +
                                    "PERMITE_ALTERAR_NO_REPRESENTANTE) " +
                                    "VALUES" +
                                    "('LINXPAY_URL_NOTIFICATION', " +
                                    "CAST(0 AS DATETIME), " +
                                    "'', " +
                                    "GETDATE(), " +
                                    "'', " +
                                    "'PARAMETRO PARA CADASTRAR URL PARA NOTIFICAÇÃO NO SERVIÇO LINXPAY', " +
                                    "'C', " +
                                    "'', " +
                                    "0, " +
                                    "'', " +
                                    "0, " +
                                    "0, " +
                                    "1 , " +
                                    "1, " +
                                    "1, " +
                                    "0, " +
                                    "1, " +
                                    "0, " +
                                    "0, " +
                                    "0, " +
                                    "0)"
                });
            }
            //CONFIGURAÇÕES PARAMETROS D-TEF
            if (IdProduct == 3)
            {
                // Id 3 entries have an empty ScriptInsert. They hold only a name, a default, a
                // column number and the Terminal flag, with no insert statement to create the
                // parameter.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 3,
                    Parametro = "INTERFACE_TEF",
                    ValorPadrao = "3",
                    ScriptInsert = "",
                    Terminal = true
                });
                // The default is a Windows path. Each \\ in the C# literal is stored as a single
                // backslash.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 4,
                    Parametro = "TEF_CLIENT_PATH",
                    ValorPadrao = "C:\\DPOS8\\BIN\\DPOSAPP.EXE",
                    ScriptInsert = "",
                    Terminal = true
                });
                // This is the only id 3 entry with Terminal = false; the other three are true.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 5,
                    Parametro = "UTILIZA_PADRAO_DTEF",
                    ValorPadrao = ".T.",
                    ScriptInsert = "",
                    Terminal = false
                });
                // Terminal is true here, as for the first two id 3 entries. Its default uses the
                // same ".T." text as the entry above.
                ListaParam.Add(new ListaParametros()
                {
                    ExcelColumn = 6,
                    Parametro = "UTILIZA_TEF",
                    ValorPadrao = ".T.",
                    ScriptInsert = "",
                    Terminal = true
                });
            }

            // The log gives ids 1 and 2 their own labels, and every other id gets the third label,
            // including ids that produced an empty list.
            LogUtil.LogWriter("Carregando lista basicas de parametros para o produto " + (IdProduct == 1 ? "QR Code" : (IdProduct == 2 ? "Link de Pagamento" : "D-TEF")));
            return ListaParam;
        }
        /// <summary>
        /// Runs a query and loads every row into a DataTable named QueryResult. An empty connection
        /// string returns null rather than an empty table, unlike SelectUniqueString, which returns
        /// "". When an exception is caught, it is logged with the query text and the table is still
        /// returned instead of null.
        /// </summary>
        public DataTable SelectQuery(string sqlCon, string sql)
        {

            DataTable dt = new DataTable("QueryResult");


            if (string.IsNullOrEmpty(sqlCon))
                return null;

            using (SqlConnection conn = new SqlConnection(sqlCon))
            {
                SqlCommand cmd = conn.CreateCommand();

                // With a null sql, CommandText stays empty and ExecuteReader throws inside the
                // try. The catch logs it, and the table is returned without rows.
                if (sql != null)
                    cmd.CommandText = sql;

                cmd.CommandType = CommandType.Text;

                try
                {
                    conn.Open();

                    SqlDataReader sqlDataReader = cmd.ExecuteReader();

                    // Load builds the table's columns from the reader's schema and then reads all
                    // rows, so column names follow the aliases in the query. An unnamed expression
                    // column gets a name generated by DataTable.
                    dt.Load(sqlDataReader);
                }
                catch (Exception e)
                {
                    LogUtil.LogWriter("Erro ao tentar executar a query abaixo \\n" + sql + "\n Erro: " + e.Message);
                }
                finally
                {
                    conn.Close();
                }
            }

            return dt;
        }
    }
}
