/*
 * Queries the store database for branch codes and point-of-sale terminals. Each method opens its
 * own SqlConnection from the given connection string and passes caller values as SQL parameters.
 * They differ on failure: ObterCodigoFilial logs the error and returns its list, still empty,
 * while ObterTerminaisLoja logs and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace FenbeRio.Util
{
    public class UtilApp
    {
        /// <summary>
        /// Finds the trimmed CODIGO_FILIAL of each retail store whose branch name matches a
        /// client/supplier record with the given CGC_CPF. A non-empty codFilial narrows the match
        /// to that code, and an empty one returns every match. A null cnpj is sent as "".
        /// </summary>
        public List<String> ObterCodigoFilial(string cnpj, string connectionString, string codFilial = "")
        {
            List<String> filiais = new List<String>();
            DataTable dados_filial = new DataTable();
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {

                    conn.Open(); // Abertura de Conexao no banco

                    String sql = " select LTRIM(RTRIM(CODIGO_FILIAL)) CODIGO_FILIAL from lojas_Varejo a " +
                        "join filiais b on a.filial = b.filial  join cadastro_cli_for c on c.NOME_CLIFOR = b.filial where " +
                        "c.CGC_CPF = @cnpj " + (string.IsNullOrEmpty(codFilial) ? "" : " and a.CODIGO_FILIAL = @codFilial");

                    using (SqlDataAdapter adaptador = new SqlDataAdapter(sql, conn))
                    {
                        adaptador.SelectCommand.Parameters.AddWithValue("@cnpj", cnpj ?? "");
                        if (!string.IsNullOrEmpty(codFilial))
                            adaptador.SelectCommand.Parameters.AddWithValue("@codFilial", codFilial);
                        adaptador.Fill(dados_filial);
                    }

                    foreach (DataRow datalinha in dados_filial.Rows)
                    {
                        filiais.Add((datalinha["CODIGO_FILIAL"].ToString()));
                    }

                }
            }
            catch (Exception e)
            {
                LogUtil.LogWriter("Falha na identificação do codigo da Filial! Erro: " + e.Message);
            }


            return filiais;
        }

        /// <summary>
        /// Lists the distinct terminals with sales for the branch from six months ago through
        /// today, sorted ascending. Both ends are passed as yyyyMMdd text, and BETWEEN includes
        /// both of them. AddMonths(-6) keeps the day number when the earlier month has it and
        /// otherwise uses that month's last day; for example, a run on the 31st lands on the 30th
        /// when that month has 30 days.
        /// </summary>
        public List<String> ObterTerminaisLoja(string codigoFilial, string connectionString)
        {
            List<string> terminais = new List<string>();
            DataTable data_terminais = new DataTable();
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {

                    conn.Open(); //Abertura de Conexao no banco

                    string _dataAtual = DateTime.Now.ToString("yyyyMMdd");
                    string _dataAnterior = DateTime.Now.AddMonths(-6).ToString("yyyyMMdd");

                    string sql = " select distinct TERMINAL from LOJA_VENDA where " +
                        "DATA_VENDA between @dataAnterior and @dataAtual and CODIGO_FILIAL = @codigoFilial " +
                        "order by terminal asc ";


                    using (SqlDataAdapter adaptador = new SqlDataAdapter(sql, conn))
                    {
                        adaptador.SelectCommand.Parameters.AddWithValue("@dataAnterior", _dataAnterior);
                        adaptador.SelectCommand.Parameters.AddWithValue("@dataAtual", _dataAtual);
                        adaptador.SelectCommand.Parameters.AddWithValue("@codigoFilial", codigoFilial ?? "");
                        adaptador.Fill(data_terminais);
                    }

                    foreach (DataRow datalinha in data_terminais.Rows)
                    {
                        terminais.Add((datalinha["TERMINAL"].ToString()));
                    }

                }
                return terminais;
            }
        
            catch (Exception e)
            {
                LogUtil.LogWriter("Falha na identificação do Terminal! Erro: " + e.Message);               
                throw;
            }
        }
    }
}
