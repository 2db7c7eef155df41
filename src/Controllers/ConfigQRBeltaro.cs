/*
 * Turns the QR payment CSV into settings for each branch and terminal. ValidaCsvQrBeltaro previews
 * the first data row that resolves to a branch as dash-joined strings. HabilitaQrBeltaro walks
 * every data row and, for each branch that row resolves to, creates and then updates each parameter
 * definition loaded from the database. Both skip row 0, and both take the store code from the
 * registry unless appName equals the literal they test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenbeRio.Util;
using FenbeRio.Model;
using System.Data;

namespace FenbeRio.Controllers
{
    public class ConfigQRBeltaro
    {
        #region Properties
        /// <summary>
        /// Compared with a fixed product name to decide whether the store code comes from the
        /// registry, and passed to every parameter update.
        /// </summary>
        public string appName { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Only the first data row that resolves to a branch feeds the result, because the loop
        /// breaks after processing it; a file with a single line gives an empty list.
        /// </summary>
        public List<string> ValidaCsvQrBeltaro(string produto, string connectionString)
        {
            LogUtil.LogWriter("Iniciando validação do arquivo de configuração do QR Beltaro!");

            FileCSV fcsv = new FileCSV();
            UtilApp app = new UtilApp();
            string _CodEmp = "";
            List<string> Parametros = new List<string>();
            int contador = 0;

            List<string[]> dadosCSV = fcsv.LerArquivoQrBeltaro();

            if (dadosCSV.Count() > 0)
            {
                foreach (var item in dadosCSV)
                {
                    // The counter is incremented before the check, so the first pass sees 1 and
                    // row 0 is never processed, and the pass that reaches dadosCSV.Count() ends the
                    // loop before indexing past the end.
                    contador++;
                    if (dadosCSV.Count() == contador)
                        break;

                    #region Config. Beltaro ERP
                    if (appName != "BeltaroERP")
                    {
                        _CodEmp = RegistryUtil.LerRegistro("Código da loja", appName);
                    }

                    //Código da Filial
                    var filiais = app.ObterCodigoFilial(dadosCSV[contador][0], connectionString, _CodEmp);

                    if (filiais.Count == 0)
                        continue;
                    #endregion

                    foreach (var CodFil in filiais)
                    {
                        // From here _CodEmp holds the branch code, which is what the terminal
                        // lookup and the output use.
                        _CodEmp = CodFil;

                        //código empresa 
                        List<string> terminaisLoja = app.ObterTerminaisLoja(_CodEmp, connectionString);
                        for (int i = 0; i <= terminaisLoja.Count() - 1; i++)
                        {
                            // An empty column 1 selects every terminal of the branch. Example:
                            // branch 001, row [12345, "", QR] and terminals T1 and T2 give
                            // 001-12345-T1-QR and 001-12345-T2-QR.
                            if (string.IsNullOrEmpty(dadosCSV[contador][1]))
                            {
                                Parametros.Add(_CodEmp + "-" + dadosCSV[contador][0] + "-" + terminaisLoja[i] + "-" + dadosCSV[contador][2]);
                            }
                            else
                            {
                                // Otherwise only terminals whose value contains column 1 are kept.
                                if (terminaisLoja[i].Contains(dadosCSV[contador][1]))
                                    Parametros.Add(_CodEmp + "-" + dadosCSV[contador][0] + "-" + dadosCSV[contador][1] + "-" + dadosCSV[contador][2]);
                            }
                        }
                    }

                    LogUtil.LogWriter("Arquivo de configuração do QR Beltaro validado!");
                    break;
                }
            }

            return Parametros;
        }

        /// <summary>
        /// Returns true only after every data row has been written. A file with just one line also
        /// returns true because no row is processed, and an empty or missing file returns false.
        /// The first failed insert or update stops the run with false and leaves earlier writes in
        /// place.
        /// </summary>
        public bool HabilitaQrBeltaro(List<string> listaParametros, string connectionString)
        {
            LogUtil.LogWriter("Iniciando a configuração do QR Beltaro!");

            string _CodEmp = "";
            string _CodFilial = "";
            string sqlCmd = "";
            List<string> codigosFilial = new List<string>();
            List<string> terminaisLoja = new List<string>();

            bool bAcao = false;
            int contador = 0;

            try
            {
                #region Obtem lista os Termianis da Beltaro PayActive
                ConnectionDB connBanco = new ConnectionDB();
                UtilApp app = new UtilApp();
                FileCSV fcsv = new FileCSV();
                connBanco._ConnectionStringSQL = connectionString;
                // Loads parameter definitions, each with its CSV column, terminal flag, insert
                // script and default value; 1 is the key passed to ListParameters.
                List<ListaParametros> listParameters = connBanco.ListParameters(1);
                #endregion

                #region Config. Beltaro ERP
                List<string[]> dadosCSV = fcsv.LerArquivoQrBeltaro();
                #endregion

                if (dadosCSV.Count() > 0)
                {
                    foreach (var item in dadosCSV)
                    {
                        contador++;
                        if (dadosCSV.Count() == contador)
                            break;

                        #region Config. Beltaro ERP
                        if (appName != "BeltaroERP")
                        {
                            _CodEmp = RegistryUtil.LerRegistro("Código da loja", appName);
                        }
                        //Código da Filial
                        codigosFilial = app.ObterCodigoFilial(dadosCSV[contador][0], connectionString, _CodEmp);

                        //código terminais
                        terminaisLoja = app.ObterTerminaisLoja(_CodEmp, connectionString);
                        #endregion

                        // A row whose code resolves to no branch is skipped without failing the
                        // run.
                        if (codigosFilial.Count == 0)
                            continue;

                        foreach (string CodFil in codigosFilial)
                        {
                            _CodFilial = CodFil;
                            // Columns 1 to 7 are visited in order, so the definitions for one
                            // column are handled before those for the next.
                            for (int i = 1; i <= 7; i++)
                            {
                                var listParametersFiltered = listParameters.Where(p => p.ExcelColumn == i);

                                foreach (ListaParametros config in listParametersFiltered)
                                {
                                    #region Cria as configurações caso inexistente
                                    sqlCmd = connBanco.GetStrSQLParameter(appName, _CodFilial, config.Terminal ? dadosCSV[contador][1] : "", config.Parametro);

                                    DataTable dtTable = connBanco.SelectQuery(connectionString, sqlCmd);
                                    // Inserts only when the lookup finds no row, so rerunning does
                                    // not duplicate parameters; the update below always runs.
                                    if (dtTable.Rows.Count == 0)
                                    {
                                        if (!connBanco.ExecuteSQL(connectionString, config.ScriptInsert))
                                        {
                                            LogUtil.LogWriter("Falha na criação do parametro " + config.Parametro);
                                            return bAcao;
                                        }
                                    }
                                    #endregion

                                    #region Atualiza a configuração existente

                                    if (config.Terminal)
                                    {
                                        // Only columns 1 and 2 carry CSV values. Example: i = 2
                                        // writes dadosCSV[row][2], and i = 5 writes ValorPadrao.
                                        sqlCmd = connBanco.SetStrSQLParameter(config.Parametro, appName, _CodFilial, dadosCSV[contador][1], i <= 2 ? dadosCSV[contador][i] : config.ValorPadrao);
                                    }
                                    else
                                    {
                                        sqlCmd = connBanco.SetStrSQLParameter(config.Parametro, appName, _CodFilial, "", i <= 2 ? dadosCSV[contador][i] : config.ValorPadrao);
                                    }

                                    if (!connBanco.ExecuteSQL(connectionString, sqlCmd))
                                    {
                                        LogUtil.LogWriter("Falha na atualização do parametro " + config.Parametro);
                                        return bAcao;
                                    }

                                    #endregion
                                }
                            }
                        }
                    }
                    LogUtil.LogWriter("Concluido com sucesso a configuração do QR Beltaro!");
                    bAcao = true;
                }
            }
            catch (Exception erro)
            {
                // Any exception, including a short row indexed past its end, is logged and the
                // method returns false.
                LogUtil.LogWriter("QRLINX - Erro ao habilitar: " + erro.Message);
            }
            return bAcao;
        }
        #endregion
    }
}
