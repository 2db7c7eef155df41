/*
 * Choosing a product in the combo sets produto and appName from the registry. Listar bancos fills
 * the database combo, and Conectar builds a connection string: the ERP uses the typed fields and
 * the other products use their own registry settings. Only a successful connection stores that
 * string in connectionString and enables pages 2 to 4. Each feature button then creates a new
 * controller that receives appName and connectionString. The QR pair depends on call order:
 * Habilitar sends whatever list the last Validar left in parametrosQR.
 */
using FenbeRio.Controllers;
using FenbeRio.Model;
using FenbeRio.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FenbeRio
{
    /// <summary>
    /// Main window. The first page finds the installed product and connects to its database; the
    /// other pages stay disabled until then and each calls the controller of one feature with the
    /// connection string and appName kept here.
    /// </summary>
    public partial class FrmFenbeRio : Form
    {
        #region Properties
        /// <summary>
        /// Holds the enum's zero value until the combo first changes, and btnConectar_Click and the
        /// QR handlers read it even if nothing was picked.
        /// </summary>
        private ProdutosBeltaro produto;
        /// <summary>
        /// "BeltaroERP" for the ERP, the literal the controllers test; for the others the name
        /// that CapturaPDV found, which is also their registry key.
        /// </summary>
        private string appName = "";
        /// <summary>
        /// Stays empty until a Conectar succeeds; a later failed attempt leaves the earlier string
        /// in place.
        /// </summary>
        private string connectionString = "";
        /// <summary>
        /// Written only by btnValidarQR_Click and read by btnHabilitarQR_Click, so enabling before
        /// any validation passes an empty list.
        /// </summary>
        private List<string> parametrosQR = new List<string>();
        /// <summary>
        /// The leading newline puts the log hint on its own line under the message it is appended
        /// to.
        /// </summary>
        private const string MensagemLog = "\nVeja o detalhe no log FenbeRio_yyyyMMdd.txt ao lado do executável.";
        #endregion

        public FrmFenbeRio()
        {
            InitializeComponent();
            // The combo items are boxed enum values, which lets cmbProduto_SelectedIndexChanged
            // cast SelectedItem straight back to ProdutosBeltaro.
            foreach (ProdutosBeltaro item in Enum.GetValues(typeof(ProdutosBeltaro)))
                cmbProduto.Items.Add(item);
        }

        #region Conexão
        private void cmbProduto_SelectedIndexChanged(object sender, EventArgs e)
        {
            produto = (ProdutosBeltaro)cmbProduto.SelectedItem;
            string pdv = RegistryUtil.CapturaPDV(produto);
            // An empty result from CapturaPDV is the not-found case; for a non-ERP product it also
            // leaves appName empty.
            lblProdutoEncontrado.Text = pdv == "" ? "Produto não encontrado neste computador." : "Produto encontrado: " + pdv;
            lblCodigoLoja.Text = "Código da loja: " + RegistryUtil.ObtemCodigoFilial(produto);
            appName = produto == ProdutosBeltaro.BeltaroERP ? produto.ToString() : pdv;
            LogUtil.LogWriter(lblProdutoEncontrado.Text + " " + lblCodigoLoja.Text);
        }

        private BdModel ObterDadosConexao()
        {
            return new BdModel
            {
                Servidor = txtServidor.Text,
                AutenticacaoWindows = chkAutenticacaoWindows.Checked,
                Usuario = txtUsuario.Text,
                Senha = txtSenha.Text,
                BancoDeDados = cmbBancos.Text
            };
        }

        private void btnListarBancos_Click(object sender, EventArgs e)
        {
            var resultado = new NewSqlUtil().EnumDatabases(cmbBancos, ObterDadosConexao());
            // Only the success flag is used, and the second tuple item is disposed at once.
            resultado.Item2.Dispose();
            // The count is read after EnumDatabases has filled cmbBancos, so it reflects this
            // listing.
            lblStatus.Text = resultado.Item1 ? "Bancos encontrados: " + cmbBancos.Items.Count : "Não foi possível acessar o servidor " + txtServidor.Text + ".";
            LogUtil.LogWriter(lblStatus.Text);
        }

        private void btnConectar_Click(object sender, EventArgs e)
        {
            string cs;
            try
            {
                if (produto == ProdutosBeltaro.BeltaroERP)
                {
                    BdModel dadosConexao = ObterDadosConexao();
                    cs = new SqlConnectionStringBuilder
                    {
                        ApplicationName = Program.AppName,
                        DataSource = dadosConexao.Servidor,
                        IntegratedSecurity = dadosConexao.AutenticacaoWindows,
                        UserID = dadosConexao.Usuario,
                        Password = dadosConexao.Senha,
                        InitialCatalog = dadosConexao.BancoDeDados
                    }.ConnectionString;
                }
                else
                {
                    // The product's own registry settings; its stored password needs the security
                    // component, whose failure ends here.
                    cs = new ConnectionDB().CreateStringConn(appName);
                }
            }
            catch (Exception ex)
            {
                // Returning here keeps any earlier connectionString and page states unchanged.
                LogUtil.LogWriter("Falha ao obter os dados de conexão do " + appName + ". Erro: " + ex.Message);
                lblStatus.Text = ex.Message;
                return;
            }

            // Conectar logs both outcomes.
            if (new ConnectionDB().Conectar(cs))
            {
                connectionString = cs;
                // Pages are only ever enabled here and never disabled again, even after a later
                // failed connect.
                page2.Enabled = page3.Enabled = page4.Enabled = true;
                lblStatus.Text = "Conectado.";
            }
            else
            {
                lblStatus.Text = "Falha na conexão com o banco de dados." + MensagemLog;
            }
        }
        #endregion

        #region Configurações
        /// <summary>
        /// Logs the outcome and shows it; a failure points to the log for the detail.
        /// </summary>
        private void MostrarResultado(bool sucesso, string mensagemSucesso, string mensagemFalha)
        {
            // Every outcome is logged, while the message box adds the log hint only on failure.
            LogUtil.LogWriter(sucesso ? mensagemSucesso : mensagemFalha);
            if (sucesso)
                MessageBox.Show(mensagemSucesso, Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(mensagemFalha + MensagemLog, Program.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnValidarQR_Click(object sender, EventArgs e)
        {
            lstParametrosQR.Items.Clear();
            try
            {
                // An exception leaves nothing usable, so the catch below empties the list rather
                // than keeping the previous validation's rows.
                parametrosQR = new ConfigQRBeltaro { appName = appName }.ValidaCsvQrBeltaro(produto.ToString(), connectionString);
            }
            catch (Exception ex)
            {
                parametrosQR = new List<string>();
                MostrarResultado(false, "", "Falha na validação do arquivo do QR Beltaro: " + ex.Message);
                return;
            }
            lstParametrosQR.Items.AddRange(parametrosQR.ToArray());
            // An empty result is reported as a failure even though no exception occurred.
            if (parametrosQR.Count == 0)
                MostrarResultado(false, "", "Nenhuma linha do arquivo do QR Beltaro corresponde a uma filial.");
        }

        private void btnHabilitarQR_Click(object sender, EventArgs e)
        {
            // Uses the list from the last validation; if validation failed or never ran, the list
            // is empty.
            bool sucesso = new ConfigQRBeltaro { appName = appName }.HabilitaQrBeltaro(parametrosQR, connectionString);
            MostrarResultado(sucesso, "QR Beltaro habilitado com sucesso!", "Falha ao habilitar o QR Beltaro.");
        }

        private void btnValidarLink_Click(object sender, EventArgs e)
        {
            // The test e-mail is read from the text box on each click, so edits between Validar
            // and Configurar take effect.
            bool sucesso = new ConfigLinkPgto { appName = appName, EmailTest = txtEmailTeste.Text }.ValidaCSV(connectionString);
            MostrarResultado(sucesso, "Arquivo do Link de Pagamento validado!", "O arquivo LINKPAGAMENTO.csv não foi encontrado ou nenhuma linha corresponde a uma filial.");
        }

        private void btnConfigurarLink_Click(object sender, EventArgs e)
        {
            bool sucesso = new ConfigLinkPgto { appName = appName, EmailTest = txtEmailTeste.Text }.CarregaParametros(connectionString);
            MostrarResultado(sucesso, "Link de Pagamento configurado! O resultado do e-mail de teste está no log.", "Falha na configuração do Link de Pagamento.");
        }

        private void btnConfigurarDTef_Click(object sender, EventArgs e)
        {
            // False means the file was missing or empty, or that an update failed; earlier writes
            // stay in the database.
            bool sucesso = new ConfigDTef { appName = appName }.CarregaParametros(connectionString);
            MostrarResultado(sucesso, "D-TEF configurado com sucesso!", "Falha na configuração do D-TEF.");
        }
        #endregion
    }
}
