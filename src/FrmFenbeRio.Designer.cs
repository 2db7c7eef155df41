namespace FenbeRio
{
    partial class FrmFenbeRio
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPrincipal = new System.Windows.Forms.TabControl();
            this.page1 = new System.Windows.Forms.TabPage();
            this.lblProduto = new System.Windows.Forms.Label();
            this.cmbProduto = new System.Windows.Forms.ComboBox();
            this.lblProdutoEncontrado = new System.Windows.Forms.Label();
            this.lblCodigoLoja = new System.Windows.Forms.Label();
            this.lblServidor = new System.Windows.Forms.Label();
            this.txtServidor = new System.Windows.Forms.TextBox();
            this.chkAutenticacaoWindows = new System.Windows.Forms.CheckBox();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.lblSenha = new System.Windows.Forms.Label();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.lblBanco = new System.Windows.Forms.Label();
            this.cmbBancos = new System.Windows.Forms.ComboBox();
            this.btnListarBancos = new System.Windows.Forms.Button();
            this.btnConectar = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.page2 = new System.Windows.Forms.TabPage();
            this.btnValidarQR = new System.Windows.Forms.Button();
            this.btnHabilitarQR = new System.Windows.Forms.Button();
            this.lstParametrosQR = new System.Windows.Forms.ListBox();
            this.page3 = new System.Windows.Forms.TabPage();
            this.lblEmailTeste = new System.Windows.Forms.Label();
            this.txtEmailTeste = new System.Windows.Forms.TextBox();
            this.btnValidarLink = new System.Windows.Forms.Button();
            this.btnConfigurarLink = new System.Windows.Forms.Button();
            this.page4 = new System.Windows.Forms.TabPage();
            this.btnConfigurarDTef = new System.Windows.Forms.Button();
            this.tabPrincipal.SuspendLayout();
            this.page1.SuspendLayout();
            this.page2.SuspendLayout();
            this.page3.SuspendLayout();
            this.page4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.Controls.Add(this.page1);
            this.tabPrincipal.Controls.Add(this.page2);
            this.tabPrincipal.Controls.Add(this.page3);
            this.tabPrincipal.Controls.Add(this.page4);
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedIndex = 0;
            this.tabPrincipal.Size = new System.Drawing.Size(504, 321);
            this.tabPrincipal.TabIndex = 0;
            // 
            // page1
            // 
            this.page1.Controls.Add(this.lblProduto);
            this.page1.Controls.Add(this.cmbProduto);
            this.page1.Controls.Add(this.lblProdutoEncontrado);
            this.page1.Controls.Add(this.lblCodigoLoja);
            this.page1.Controls.Add(this.lblServidor);
            this.page1.Controls.Add(this.txtServidor);
            this.page1.Controls.Add(this.chkAutenticacaoWindows);
            this.page1.Controls.Add(this.lblUsuario);
            this.page1.Controls.Add(this.txtUsuario);
            this.page1.Controls.Add(this.lblSenha);
            this.page1.Controls.Add(this.txtSenha);
            this.page1.Controls.Add(this.lblBanco);
            this.page1.Controls.Add(this.cmbBancos);
            this.page1.Controls.Add(this.btnListarBancos);
            this.page1.Controls.Add(this.btnConectar);
            this.page1.Controls.Add(this.lblStatus);
            this.page1.BackgroundImage = global::FenbeRio.Properties.Resources.page1_BackgroundImage;
            this.page1.Location = new System.Drawing.Point(4, 22);
            this.page1.Name = "page1";
            this.page1.Padding = new System.Windows.Forms.Padding(3);
            this.page1.Size = new System.Drawing.Size(496, 295);
            this.page1.TabIndex = 0;
            this.page1.Text = "Conexão";
            this.page1.UseVisualStyleBackColor = true;
            // 
            // lblProduto
            // 
            this.lblProduto.AutoSize = true;
            this.lblProduto.Location = new System.Drawing.Point(12, 15);
            this.lblProduto.Name = "lblProduto";
            this.lblProduto.Size = new System.Drawing.Size(47, 13);
            this.lblProduto.TabIndex = 0;
            this.lblProduto.Text = "Produto:";
            // 
            // cmbProduto
            // 
            this.cmbProduto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduto.FormattingEnabled = true;
            this.cmbProduto.Location = new System.Drawing.Point(110, 12);
            this.cmbProduto.Name = "cmbProduto";
            this.cmbProduto.Size = new System.Drawing.Size(250, 21);
            this.cmbProduto.TabIndex = 1;
            this.cmbProduto.SelectedIndexChanged += new System.EventHandler(this.cmbProduto_SelectedIndexChanged);
            // 
            // lblProdutoEncontrado
            // 
            this.lblProdutoEncontrado.AutoSize = true;
            this.lblProdutoEncontrado.Location = new System.Drawing.Point(12, 42);
            this.lblProdutoEncontrado.Name = "lblProdutoEncontrado";
            this.lblProdutoEncontrado.Size = new System.Drawing.Size(0, 13);
            this.lblProdutoEncontrado.TabIndex = 2;
            // 
            // lblCodigoLoja
            // 
            this.lblCodigoLoja.AutoSize = true;
            this.lblCodigoLoja.Location = new System.Drawing.Point(12, 64);
            this.lblCodigoLoja.Name = "lblCodigoLoja";
            this.lblCodigoLoja.Size = new System.Drawing.Size(0, 13);
            this.lblCodigoLoja.TabIndex = 3;
            // 
            // lblServidor
            // 
            this.lblServidor.AutoSize = true;
            this.lblServidor.Location = new System.Drawing.Point(12, 95);
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Size = new System.Drawing.Size(49, 13);
            this.lblServidor.TabIndex = 4;
            this.lblServidor.Text = "Servidor:";
            // 
            // txtServidor
            // 
            this.txtServidor.Location = new System.Drawing.Point(110, 92);
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.Size = new System.Drawing.Size(250, 20);
            this.txtServidor.TabIndex = 5;
            // 
            // chkAutenticacaoWindows
            // 
            this.chkAutenticacaoWindows.AutoSize = true;
            this.chkAutenticacaoWindows.Location = new System.Drawing.Point(110, 119);
            this.chkAutenticacaoWindows.Name = "chkAutenticacaoWindows";
            this.chkAutenticacaoWindows.Size = new System.Drawing.Size(150, 17);
            this.chkAutenticacaoWindows.TabIndex = 6;
            this.chkAutenticacaoWindows.Text = "Autenticação do Windows";
            this.chkAutenticacaoWindows.UseVisualStyleBackColor = true;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Location = new System.Drawing.Point(12, 147);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(46, 13);
            this.lblUsuario.TabIndex = 7;
            this.lblUsuario.Text = "Usuário:";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new System.Drawing.Point(110, 144);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(250, 20);
            this.txtUsuario.TabIndex = 8;
            // 
            // lblSenha
            // 
            this.lblSenha.AutoSize = true;
            this.lblSenha.Location = new System.Drawing.Point(12, 173);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new System.Drawing.Size(41, 13);
            this.lblSenha.TabIndex = 9;
            this.lblSenha.Text = "Senha:";
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new System.Drawing.Point(110, 170);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(250, 20);
            this.txtSenha.TabIndex = 10;
            // 
            // lblBanco
            // 
            this.lblBanco.AutoSize = true;
            this.lblBanco.Location = new System.Drawing.Point(12, 199);
            this.lblBanco.Name = "lblBanco";
            this.lblBanco.Size = new System.Drawing.Size(88, 13);
            this.lblBanco.TabIndex = 11;
            this.lblBanco.Text = "Banco de dados:";
            // 
            // cmbBancos
            // 
            this.cmbBancos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBancos.FormattingEnabled = true;
            this.cmbBancos.Location = new System.Drawing.Point(110, 196);
            this.cmbBancos.Name = "cmbBancos";
            this.cmbBancos.Size = new System.Drawing.Size(250, 21);
            this.cmbBancos.TabIndex = 12;
            // 
            // btnListarBancos
            // 
            this.btnListarBancos.Location = new System.Drawing.Point(370, 195);
            this.btnListarBancos.Name = "btnListarBancos";
            this.btnListarBancos.Size = new System.Drawing.Size(110, 23);
            this.btnListarBancos.TabIndex = 13;
            this.btnListarBancos.Text = "Listar bancos";
            this.btnListarBancos.UseVisualStyleBackColor = true;
            this.btnListarBancos.Click += new System.EventHandler(this.btnListarBancos_Click);
            // 
            // btnConectar
            // 
            this.btnConectar.Location = new System.Drawing.Point(110, 228);
            this.btnConectar.Name = "btnConectar";
            this.btnConectar.Size = new System.Drawing.Size(110, 23);
            this.btnConectar.TabIndex = 14;
            this.btnConectar.Text = "Conectar";
            this.btnConectar.UseVisualStyleBackColor = true;
            this.btnConectar.Click += new System.EventHandler(this.btnConectar_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 262);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 15;
            // 
            // page2
            // 
            this.page2.Controls.Add(this.btnValidarQR);
            this.page2.Controls.Add(this.btnHabilitarQR);
            this.page2.Controls.Add(this.lstParametrosQR);
            this.page2.Enabled = false;
            this.page2.Location = new System.Drawing.Point(4, 22);
            this.page2.Name = "page2";
            this.page2.Padding = new System.Windows.Forms.Padding(3);
            this.page2.Size = new System.Drawing.Size(496, 295);
            this.page2.TabIndex = 1;
            this.page2.Text = "QR Beltaro";
            this.page2.UseVisualStyleBackColor = true;
            // 
            // btnValidarQR
            // 
            this.btnValidarQR.Location = new System.Drawing.Point(12, 12);
            this.btnValidarQR.Name = "btnValidarQR";
            this.btnValidarQR.Size = new System.Drawing.Size(110, 23);
            this.btnValidarQR.TabIndex = 0;
            this.btnValidarQR.Text = "Validar arquivo";
            this.btnValidarQR.UseVisualStyleBackColor = true;
            this.btnValidarQR.Click += new System.EventHandler(this.btnValidarQR_Click);
            // 
            // btnHabilitarQR
            // 
            this.btnHabilitarQR.Location = new System.Drawing.Point(130, 12);
            this.btnHabilitarQR.Name = "btnHabilitarQR";
            this.btnHabilitarQR.Size = new System.Drawing.Size(110, 23);
            this.btnHabilitarQR.TabIndex = 1;
            this.btnHabilitarQR.Text = "Habilitar";
            this.btnHabilitarQR.UseVisualStyleBackColor = true;
            this.btnHabilitarQR.Click += new System.EventHandler(this.btnHabilitarQR_Click);
            // 
            // lstParametrosQR
            // 
            this.lstParametrosQR.FormattingEnabled = true;
            this.lstParametrosQR.Location = new System.Drawing.Point(12, 45);
            this.lstParametrosQR.Name = "lstParametrosQR";
            this.lstParametrosQR.Size = new System.Drawing.Size(470, 238);
            this.lstParametrosQR.TabIndex = 2;
            // 
            // page3
            // 
            this.page3.Controls.Add(this.lblEmailTeste);
            this.page3.Controls.Add(this.txtEmailTeste);
            this.page3.Controls.Add(this.btnValidarLink);
            this.page3.Controls.Add(this.btnConfigurarLink);
            this.page3.Enabled = false;
            this.page3.Location = new System.Drawing.Point(4, 22);
            this.page3.Name = "page3";
            this.page3.Padding = new System.Windows.Forms.Padding(3);
            this.page3.Size = new System.Drawing.Size(496, 295);
            this.page3.TabIndex = 2;
            this.page3.Text = "Link de Pagamento";
            this.page3.UseVisualStyleBackColor = true;
            // 
            // lblEmailTeste
            // 
            this.lblEmailTeste.AutoSize = true;
            this.lblEmailTeste.Location = new System.Drawing.Point(12, 15);
            this.lblEmailTeste.Name = "lblEmailTeste";
            this.lblEmailTeste.Size = new System.Drawing.Size(84, 13);
            this.lblEmailTeste.TabIndex = 0;
            this.lblEmailTeste.Text = "E-mail de teste:";
            // 
            // txtEmailTeste
            // 
            this.txtEmailTeste.Location = new System.Drawing.Point(110, 12);
            this.txtEmailTeste.Name = "txtEmailTeste";
            this.txtEmailTeste.Size = new System.Drawing.Size(250, 20);
            this.txtEmailTeste.TabIndex = 1;
            // 
            // btnValidarLink
            // 
            this.btnValidarLink.Location = new System.Drawing.Point(12, 45);
            this.btnValidarLink.Name = "btnValidarLink";
            this.btnValidarLink.Size = new System.Drawing.Size(110, 23);
            this.btnValidarLink.TabIndex = 2;
            this.btnValidarLink.Text = "Validar arquivo";
            this.btnValidarLink.UseVisualStyleBackColor = true;
            this.btnValidarLink.Click += new System.EventHandler(this.btnValidarLink_Click);
            // 
            // btnConfigurarLink
            // 
            this.btnConfigurarLink.Location = new System.Drawing.Point(130, 45);
            this.btnConfigurarLink.Name = "btnConfigurarLink";
            this.btnConfigurarLink.Size = new System.Drawing.Size(110, 23);
            this.btnConfigurarLink.TabIndex = 3;
            this.btnConfigurarLink.Text = "Configurar";
            this.btnConfigurarLink.UseVisualStyleBackColor = true;
            this.btnConfigurarLink.Click += new System.EventHandler(this.btnConfigurarLink_Click);
            // 
            // page4
            // 
            this.page4.Controls.Add(this.btnConfigurarDTef);
            this.page4.Enabled = false;
            this.page4.Location = new System.Drawing.Point(4, 22);
            this.page4.Name = "page4";
            this.page4.Padding = new System.Windows.Forms.Padding(3);
            this.page4.Size = new System.Drawing.Size(496, 295);
            this.page4.TabIndex = 3;
            this.page4.Text = "D-TEF";
            this.page4.UseVisualStyleBackColor = true;
            // 
            // btnConfigurarDTef
            // 
            this.btnConfigurarDTef.Location = new System.Drawing.Point(12, 12);
            this.btnConfigurarDTef.Name = "btnConfigurarDTef";
            this.btnConfigurarDTef.Size = new System.Drawing.Size(110, 23);
            this.btnConfigurarDTef.TabIndex = 0;
            this.btnConfigurarDTef.Text = "Configurar";
            this.btnConfigurarDTef.UseVisualStyleBackColor = true;
            this.btnConfigurarDTef.Click += new System.EventHandler(this.btnConfigurarDTef_Click);
            // 
            // FrmFenbeRio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 321);
            this.Controls.Add(this.tabPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmFenbeRio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FenbeRio - Ativação de meios de pagamento";
            this.tabPrincipal.ResumeLayout(false);
            this.page1.ResumeLayout(false);
            this.page1.PerformLayout();
            this.page2.ResumeLayout(false);
            this.page3.ResumeLayout(false);
            this.page3.PerformLayout();
            this.page4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabPrincipal;
        private System.Windows.Forms.TabPage page1;
        private System.Windows.Forms.Label lblProduto;
        private System.Windows.Forms.ComboBox cmbProduto;
        private System.Windows.Forms.Label lblProdutoEncontrado;
        private System.Windows.Forms.Label lblCodigoLoja;
        private System.Windows.Forms.Label lblServidor;
        private System.Windows.Forms.TextBox txtServidor;
        private System.Windows.Forms.CheckBox chkAutenticacaoWindows;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Label lblSenha;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.Label lblBanco;
        private System.Windows.Forms.ComboBox cmbBancos;
        private System.Windows.Forms.Button btnListarBancos;
        private System.Windows.Forms.Button btnConectar;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TabPage page2;
        private System.Windows.Forms.Button btnValidarQR;
        private System.Windows.Forms.Button btnHabilitarQR;
        private System.Windows.Forms.ListBox lstParametrosQR;
        private System.Windows.Forms.TabPage page3;
        private System.Windows.Forms.Label lblEmailTeste;
        private System.Windows.Forms.TextBox txtEmailTeste;
        private System.Windows.Forms.Button btnValidarLink;
        private System.Windows.Forms.Button btnConfigurarLink;
        private System.Windows.Forms.TabPage page4;
        private System.Windows.Forms.Button btnConfigurarDTef;
    }
}
