/*
 * Applies payment-link settings from a CSV file to the database, one row at a time. Column 0 of a
 * row is looked up through UtilApp.ObterCodigoFilial to find matching branches. For each branch,
 * every parameter from ConnectionDB.ListParameters is created if absent and then set.
 * CarregaParametros runs these writes and then calls SendMailTest, which sends one test e-mail per
 * matched branch, while ValidaCSV only checks that some row matches a branch. All three methods
 * read appName to decide whether the registry store code narrows the branch lookup.
 */
using FenbeRio.Model;
using FenbeRio.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FenbeRio.Controllers
{
    public class ConfigLinkPgto
    {
        /// <summary>
        /// The value "BeltaroERP" turns off the registry store-code filter; any other value also
        /// names the registry key that the store code is read from.
        /// </summary>
        public string appName { get; set; }

        /// <summary>
        /// Passed to SendMail.EnviarEmail with every test message that SendMailTest sends.
        /// </summary>
        public string EmailTest { get; set; }

        /// <summary>
        /// Returns true only when every row was applied. The first failed insert or update returns
        /// false and leaves earlier writes in place. An empty CSV also gives false, with no success
        /// log and no test mail.
        /// </summary>
        public bool CarregaParametros(string _connectionString)
        {
            bool retorno = false;
            string _codigoFilial = "";
            string sqlSelect = "";
            LogUtil.LogWriter("Iniciando a configuração do Link de Pagamento!");
            string codigoFilial_Retorno = string.Empty;
            List<string> filiaisAtivadas = new List<string>();
            ConnectionDB connectionDb = new ConnectionDB();
            connectionDb._ConnectionStringSQL = _connectionString;
            // Runs before the try, so an error here is thrown to the caller instead of being
            // logged.
            var listaParametros = connectionDb.ListParameters(2);
            int iLinha = 0;
            try
            {

                var utilApp = new UtilApp();
                FileCSV fileCSV = new FileCSV();
                List<String[]> dadosCSV = fileCSV.LerArquivoLinkPagamento();

                if (dadosCSV.Count() > 0)
                {

                    foreach (String[] linha in dadosCSV)
                    {
                        // iLinha is raised before it is used, so row 0 is never read and the loop
                        // stops when iLinha reaches Count; with 3 rows, only rows 1 and 2 are
                        // applied.
                        iLinha++;
                        if (dadosCSV.Count() == iLinha)
                            break;

                        if (appName != "BeltaroERP")
                            _codigoFilial = RegistryUtil.LerRegistro("Código da loja", appName);

                        // Outside BeltaroERP, the store code from the registry limits the match to
                        // this store's own branch.
                        filiaisAtivadas = utilApp.ObterCodigoFilial(dadosCSV[iLinha][0], _connectionString, _codigoFilial);
                        // Either no branch matched, or the lookup failed and was logged inside
                        // ObterCodigoFilial; in both cases the row is skipped.
                        if (filiaisAtivadas.Count == 0)
                        {
                            continue;
                        }
                        else
                        {
                            foreach (string _codfilial in filiaisAtivadas)
                            {
                                codigoFilial_Retorno = _codfilial;
                                // Parameters are taken by ExcelColumn 1 to 14. One column can feed
                                // several parameters, and parameters outside that range are never
                                // written.
                                for (int j = 1; j <= 14; j++)
                                {
                                    var parametrosLista = listaParametros.Where(x => x.ExcelColumn == j);
                                    foreach (var param in parametrosLista)
                                    {
                                        sqlSelect = connectionDb.GetStrSQLParameter(appName, codigoFilial_Retorno, "", param.Parametro);
                                        var data_config = connectionDb.SelectQuery(_connectionString, sqlSelect);
                                        // A missing parameter row is created with its ScriptInsert
                                        // first, so the update below has a row to change.
                                        if (data_config.Rows.Count == 0)
                                        {
                                            if (!connectionDb.ExecuteSQL(_connectionString, param.ScriptInsert))
                                            {
                                                //Não foi possivel inserir parametro
                                                LogUtil.LogWriter("Falha na criação do parametro " + param.Parametro); //Erro na query
                                                return retorno;
                                            }
                                        }


                                        // Columns 1 to 10 take their value from the CSV row, and
                                        // columns 11 to 14 use the parameter's ValorPadrao. A row
                                        // shorter than 11 fields throws here, and the catch below
                                        // turns that into false.
                                        sqlSelect = connectionDb.SetStrSQLParameter(param.Parametro, appName, codigoFilial_Retorno, "", j <= 10 ? dadosCSV[iLinha][j] : param.ValorPadrao);
                                        if (!connectionDb.ExecuteSQL(_connectionString, sqlSelect))
                                        {
                                            LogUtil.LogWriter("Falha na atualização do parametro " + param.Parametro); //Erro na query
                                            return retorno;
                                        }

                                    }
                                }
                            }
                        }
                    }
                    retorno = true;
                    LogUtil.LogWriter("Sucesso na configuração do Link de Pagamento!");


                    // Its result is not checked. Because retorno is already true, an exception
                    // from the test mail is logged by the catch below as a configuration failure,
                    // yet the method still returns true.
                    SendMailTest(dadosCSV, _connectionString);

                }


            }
            catch (Exception e)
            {
                LogUtil.LogWriter("Falha na configuração do Link de Pagamento! Erro: " + e.Message);
                return retorno;
            }
            return retorno;
        }

        /// <summary>
        /// Returns true as soon as one row after row 0 maps to at least one branch. It returns
        /// false when LINKPAGAMENTO.csv is absent from the assembly's folder, when the read gives
        /// no rows, or when no row matches.
        /// </summary>
        public bool ValidaCSV(string _connectionString)
        {
            bool retorno = false;
            int iLinha = 0;


            string appPathDLL = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string appPath = appPathDLL.Substring(0, appPathDLL.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            string appSettingsFile = appPath + "\\\\LINKPAGAMENTO.csv";


            if (System.IO.File.Exists(appSettingsFile))
            {
                var utilApp = new UtilApp();
                
                FileCSV fileCSV = new FileCSV();
                List<string[]> dadosCSV = fileCSV.LerArquivoLinkPagamento();
                if (dadosCSV.Count() > 0)
                {
                    List<string> filiaisAtivadas = new List<string>();
                    string _codigoFilial = "";
                    if (appName != "BeltaroERP")
                        _codigoFilial = RegistryUtil.LerRegistro("Código da loja", appName);

                    foreach (string[] linha in dadosCSV)
                    {
                        iLinha++;
                        if (dadosCSV.Count() == iLinha)
                            break;

                        filiaisAtivadas = utilApp.ObterCodigoFilial(dadosCSV[iLinha][0], _connectionString, _codigoFilial);
                        if (filiaisAtivadas.Count == 0)
                        {
                            continue;
                        }

                        LogUtil.LogWriter("Arquivo de configuração do Link de Pagamento validado!");
                        retorno = true;
                        break;
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Walks the rows as CarregaParametros does, from row 1 on, so a row matching two branches
        /// sends two test messages. Column 4 must parse as a 16-bit integer, such as 587, or
        /// Convert throws. Column 3 enables authentication only when it is exactly ".T.". Columns
        /// 5, 1 and 2 are passed on as they stand.
        /// </summary>
        public bool SendMailTest(List<string[]> dadosCsv, string _connectionString)
        {
            bool retorno = false;
            string codigoFilial_Retorno = string.Empty;
            string _codigoFilial = "";
            List<string> filiaisAtivadas = new List<string>();
            UtilApp utilApp = new UtilApp();
            var sendMail = new SendMail();
            int iLine = 0;
            foreach (string[] linha in dadosCsv)
            {
                iLine++;
                if (dadosCsv.Count() == iLine)
                    break;

                if (appName != "BeltaroERP")
                    _codigoFilial = RegistryUtil.LerRegistro("Código da loja", appName);


                filiaisAtivadas = utilApp.ObterCodigoFilial(dadosCsv[iLine][0], _connectionString, _codigoFilial);

                foreach (string _codfilial in filiaisAtivadas)
                {
                    codigoFilial_Retorno = _codfilial;
                    int _porta = Convert.ToInt16(dadosCsv[iLine][4]);
                    bool _autentica = dadosCsv[iLine][3] == ".T.";
                    string retornoEmail = sendMail.EnviarEmail(dadosCsv[iLine][5],_porta,_autentica, dadosCsv[iLine][1], dadosCsv[iLine][2], EmailTest, "Teste - Link de Pagamento", "Este é um e-mail teste para configuração do Link Pgto");
                    // EnviarEmail reports success with the text "OK"; any other text is logged as
                    // the error.
                    if(retornoEmail == "OK")
                    {
                        LogUtil.LogWriter(string.Format("Teste do envio de e-mail {0} da filial {1} foi realizado com sucesso!", dadosCsv[iLine][1], codigoFilial_Retorno));

                    }
                    else
                    {
                        LogUtil.LogWriter(string.Format("Falha no teste do envio de e-mail {0} da filial {1} Erro: {2}", dadosCsv[iLine][1], codigoFilial_Retorno, retornoEmail));
                    }
                    
                }
            }
            


            return retorno;
        }
    }
}
