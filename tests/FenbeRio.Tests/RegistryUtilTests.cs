/*
 * Checks that the registry helpers find a point-of-sale install by product. A current-user key
 * holding a store code is created and found for its product, while a product with no key yields
 * empty strings. Dispose deletes both trees afterwards.
 */
using FenbeRio.Util;
using Microsoft.Win32;
using System;
using Xunit;

namespace FenbeRio.Tests
{
    public class RegistryUtilTests : IDisposable
    {
        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Beltaro Sistemas\BeltaroPOS", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Beltaro Sistemas\BeltaroPOWS", false);
        }

        [Fact]
        public void CapturaPDV_e_ObtemCodigoFilial_acham_o_PDV_pelo_codigo_da_loja()
        {
            // The store code is written as text with leading zeros, and the assertion expects
            // those zeros back unchanged.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\BeltaroPOS"))
                key.SetValue("Código da loja", "000123");

            Assert.Equal("BeltaroPOS", RegistryUtil.CapturaPDV(ProdutosBeltaro.BeltaroPOS));
            Assert.Equal("000123", RegistryUtil.ObtemCodigoFilial(ProdutosBeltaro.BeltaroPOS));

            Assert.Equal("", RegistryUtil.CapturaPDV(ProdutosBeltaro.BeltaroPOWS));
            Assert.Equal("", RegistryUtil.ObtemCodigoFilial(ProdutosBeltaro.BeltaroPOWS));
        }
    }
}
