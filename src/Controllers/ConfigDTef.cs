/*
 * Turns the D-TEF csv into card-terminal settings for each branch that a row's tax ID matches.
 * Column 0 is the tax ID and column 1 the terminal; columns 3 to 6 feed the parameters that
 * ListParameters(3) lists. Their PARAMETROS rows exist already, so no insert script runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenbeRio.Util;
using FenbeRio.Model;

namespace FenbeRio.Controllers
{
    public class ConfigDTef
    {
        #region Properties
        public string appName { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Returns true once every data row has been written; no file or an empty file gives
        /// false. The first failed update stops the run with false and leaves earlier writes in
        /// place.
        /// </summary>
        public bool CarregaParametros(string _connectionString)
        {
            bool retorno = false;
            string _codigoFilial = "";
            LogUtil.LogWriter("Iniciando a configuração do D-TEF!");
            ConnectionDB connectionDb = new ConnectionDB();
            connectionDb._ConnectionStringSQL = _connectionString;
            List<ListaParametros> listaParametros = connectionDb.ListParameters(3);
            try
            {
                UtilApp utilApp = new UtilApp();
                FileCSV fileCSV = new FileCSV();
                List<string[]> dadosCSV = fileCSV.LerArquivoDTef();

                if (dadosCSV.Count() > 0)
                {
                    if (appName != "BeltaroERP")
                        _codigoFilial = RegistryUtil.LerRegistro("Código da loja", appName);

                    // Row 0 is the header. A row whose tax ID matches no branch writes nothing.
                    foreach (string[] linha in dadosCSV.Skip(1))
                    {
                        foreach (string _codfilial in utilApp.ObterCodigoFilial(linha[0], _connectionString, _codigoFilial))
                        {
                            foreach (ListaParametros param in listaParametros)
                            {
                                string sqlUpdate = connectionDb.SetStrSQLParameter(param.Parametro, appName, _codfilial, param.Terminal ? linha[1] : "", linha[param.ExcelColumn]);
                                if (!connectionDb.ExecuteSQL(_connectionString, sqlUpdate))
                                {
                                    LogUtil.LogWriter("Falha na atualização do parametro " + param.Parametro);
                                    return retorno;
                                }
                            }
                        }
                    }
                    retorno = true;
                    LogUtil.LogWriter("Sucesso na configuração do D-TEF!");
                }
            }
            catch (Exception e)
            {
                LogUtil.LogWriter("Falha na configuração do D-TEF! Erro: " + e.Message);
            }
            return retorno;
        }
        #endregion
    }
}
