using FenbeRio.Model;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FenbeRio.Util
{
    public class NewSqlUtil
    {
        /// <summary>
        /// Opens a connection with the given credentials and fills the combo with the databases the
        /// login can access, leaving out the system databases. The combo is cleared on both
        /// outcomes. The connection is returned still open, even when Open failed, and disposing it
        /// is left to the caller; if the listing itself throws, it is disposed and the error rethrown.
        /// </summary>
        public Tuple<bool, SqlConnection> EnumDatabases(ComboBox databaseCombo, BdModel dadoConexaoModel)
        {
            var builder = new SqlConnectionStringBuilder
            {
                ApplicationName = "FenbeRio",
                DataSource = dadoConexaoModel.Servidor,
                IntegratedSecurity = dadoConexaoModel.AutenticacaoWindows,
                UserID = dadoConexaoModel.Usuario,
                Password = dadoConexaoModel.Senha,
            };
            var cnn = new SqlConnection(builder.ConnectionString);
            try
            {
                cnn.Open();
            }
            catch (Exception)
            {

                databaseCombo.Items.Clear();
                return Tuple.Create(false, cnn);
            }
            databaseCombo.Items.Clear();

            try
            {
                using (var cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // sp_MShasdbaccess lists only databases the current login can use. Column 0 is the
                    // database name.
                    cmd.CommandText = "master.dbo.sp_MShasdbaccess";
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            string str = rdr.GetString(0).TrimEnd();
                            switch (str)
                            {
                                case "master":
                                case "tempdb":
                                case "model":
                                case "msdb":
                                case "pubs":
                                    break;

                                default:
                                    databaseCombo.Items.Add(str);
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // A failed listing releases the connection here, since none is returned.
                cnn.Dispose();
                throw;
            }
            return Tuple.Create(true, cnn);
        }
    }

}
