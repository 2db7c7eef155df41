/*
 * Drives the main form through a connection. It first tries a product that reads its connection
 * from the registry and expects refusal. It then selects another product, fills in the fixture's
 * server and credentials, lists the databases, connects to LOJA, and checks that the later tab
 * pages are enabled. Dispose removes two current-user registry trees after the test; the false
 * argument keeps an absent key from throwing.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenbeRio.Tests
{
    [Collection("Banco")]
    public class FrmFenbeRioTests : IDisposable
    {
        private readonly SqlServerStandIn banco;

        public FrmFenbeRioTests(SqlServerStandIn banco)
        {
            this.banco = banco;
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Beltaro Sistemas\Visual Beltaro", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Beltaro Sistemas\BeltaroPOS-e", false);
        }

        [Fact]
        public void Conectar_no_banco_listado_habilita_as_paginas()
        {
            Application.EnableVisualStyles();
            using (var form = new FrmFenbeRio())
            {
                form.Show();
                // The lookup searches the whole control tree by name, and Single throws if the
                // name is missing or appears twice.
                Func<string, Control> controle = nome => form.Controls.Find(nome, true).Single();
                var produto = (ComboBox)controle("cmbProduto");
                var bancos = (ComboBox)controle("cmbBancos");

                // A POS reads its connection from the registry and needs the security component,
                // which is not here: the connection is refused and the pages stay disabled.
                produto.SelectedItem = ProdutosBeltaro.BeltaroPOSe;
                ((Button)controle("btnConectar")).PerformClick();
                Assert.False(controle("page2").Enabled);
                // The refusal leaves a non-empty status text.
                Assert.NotEqual("", controle("lblStatus").Text);

                produto.SelectedItem = ProdutosBeltaro.BeltaroERP;
                controle("txtServidor").Text = banco.Servidor;
                controle("txtUsuario").Text = SqlServerStandIn.Usuario;
                controle("txtSenha").Text = SqlServerStandIn.Senha;
                ((Button)controle("btnListarBancos")).PerformClick();
                // The fixture's credentials list only LOJA in cmbBancos.
                Assert.Equal(new object[] { "LOJA" }, bancos.Items.Cast<object>());

                // Pages 2 to 4 are enabled only after connecting with the listed database
                // selected.
                bancos.SelectedIndex = 0;
                ((Button)controle("btnConectar")).PerformClick();
                Assert.True(controle("page2").Enabled && controle("page3").Enabled && controle("page4").Enabled);
            }
        }
    }
}
