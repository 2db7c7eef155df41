/*
 * Wraps Windows registry access for the product keys under Software\Beltaro Sistemas. It reads and
 * writes values, falling back from HKEY_LOCAL_MACHINE to HKEY_CURRENT_USER in the Com variants. It
 * also tells which point-of-sale product has registry data for the user and reads that product's
 * store code. Several methods open keys with CreateSubKey, so a lookup also creates the keys it
 * probes. LerRegistro is the reader that ConfigLinkPgto uses for the store code.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace FenbeRio.Util
{
    [ComVisible(false)]
    public static class RegistryUtil
    {
        /// <summary>
        /// Reads a string value under Software\Beltaro Sistemas\&lt;appName&gt; for the current
        /// user, creating the key if it is absent. A missing or non-string value gives "". Any
        /// registry error is rethrown with a Portuguese prefix.
        /// </summary>
        public static string LerRegistro(string valor, string appName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\" + appName))
                {
                    // CreateSubKey opens the key for writing and creates it when absent, so a read
                    // with a new appName leaves an empty key behind.
                    return key.GetValue(valor) as string ?? "";
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Erro ao ler dados do Registry. \n {0} ", e.Message));
            }
        }

        /// <summary>
        /// Reads from the machine-wide key first and falls back to the per-user key when that value
        /// is blank. Both keys are opened for writing, so an open refused for lack of write access
        /// throws, and the catch then retries the per-user key. The error is rethrown with the
        /// first exception's message only when that per-user read also fails.
        /// </summary>
        public static string ReadRegistryCom(string strCaminho, string valor)
        {
            String strValue = "";
            try
            {
                // A missing machine-wide key gives null, which leaves strValue empty so the
                // per-user key is tried.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(strCaminho, true))
                {
                    if (key != null)
                        strValue = key.GetValue(valor) as string ?? "";

                    // The value is trimmed only for this blank test. A non-blank value is returned
                    // untrimmed, and a per-user value is returned as read even when it is blank.
                    if (!string.IsNullOrEmpty(strValue.Trim()))
                        return strValue;
                    using (RegistryKey key1 = Registry.CurrentUser.OpenSubKey(strCaminho, true))
                    {
                        if (key1 != null)
                            strValue = key1.GetValue(valor) as string ?? "";
                    }

                }
            }
            catch (Exception e)
            {
                // Runs when either read above throws, and retries the per-user key on its own.
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(strCaminho, true))
                    {
                        if (key != null)
                            strValue = key.GetValue(valor) as string ?? "";
                    }
                }
                catch
                {
                    throw new Exception(string.Format("Erro ao ler dados do Registry. \n {0} ", e.Message));
                }
            }

            return strValue;
        }

        /// <summary>
        /// Writes under the BeltaroPOS key when appName is "LINXPOS" in any case, and under the
        /// BeltaroPOS-e key for every other name. A non-empty raiz adds a subkey, for example raiz
        /// "TEF" gives ...\BeltaroPOS\TEF. Null chave or valor is ignored, while a null appName or
        /// raiz throws.
        /// </summary>
        public static void GravaRegistro(string chave, string valor, string appName, string raiz="")
        {
            string _raiz = "";
            if (chave is null)
                return;
            if (valor is null)
                return;
            if (appName.ToUpper() == "LINXPOS")
            {
                _raiz = (raiz.Length>0)? @"Software\Beltaro Sistemas\BeltaroPOS\"+raiz : @"Software\Beltaro Sistemas\BeltaroPOS";
                
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_raiz))
                {
                    
                    if (key == null)
                        return;
                    key.SetValue(chave, valor);


                }
            } 
            else
            { 
                _raiz = (raiz.Length > 0) ? @"Software\Beltaro Sistemas\BeltaroPOS-e\" + raiz : @"Software\Beltaro Sistemas\BeltaroPOS-e";
                

                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_raiz))
                {
                    if (key == null)
                        return;
                    key.SetValue(chave, valor);
                }
            }
        }

        /// <summary>
        /// Writes a string value under the machine-wide path, creating the path if absent. On any
        /// error it writes under the same path in HKEY_CURRENT_USER and then logs the first error.
        /// Null arguments are ignored. If the per-user write also throws, that exception reaches
        /// the caller and nothing is logged.
        /// </summary>
        public static void WriteRegistryCom(string Caminho, string chave, string valor)
        {
            if (Caminho is null)
                return;
            if (chave is null)
                return;
            if (valor is null)
                return;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Caminho, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (key == null)
                        return;
                    // CreateSubKey returns an existing key as it is, so this overwrites any value
                    // already stored under chave.
                    key.SetValue(chave, valor);
                }
                
            }
            catch (Exception e)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Caminho, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (key == null)
                        return;
                    // The fallback sets the value kind to String explicitly; the machine-wide
                    // write leaves the kind to SetValue, which also stores a string as String.
                    key.SetValue(chave, valor,RegistryValueKind.String);
                }
                // This is reached only after the fallback write succeeded; a null key there
                // returns before this line.
                LogUtil.LogWriter(string.Format("Erro ao gravar dados do Registry. \n {0} ", e.Message));
            }
        }

        /// <summary>
        /// Maps the product to the name of the POS found for the current user, or "" when none is
        /// found. CreateSubKey creates the probed keys as a side effect, so for BeltaroERP and
        /// BeltaroPOSe the key always exists and the name is always returned. For BeltaroPOS and
        /// BeltaroPOWS, the store-code value on the parent key must also be present.
        /// </summary>
        public static string CapturaPDV(ProdutosBeltaro produto)
        {
            string resultado = ""; 
            switch (produto)
            {
                case ProdutosBeltaro.BeltaroPOS:
                    if (resultado.Length == 0)
                    {
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\BeltaroPOS\Código da loja"))
                        {
                            if (key != null)
                            {
                                // With a null default, Registry.GetValue gives null both when the
                                // value is missing and when the key is absent, so either case
                                // leaves the result empty.
                                object x1 = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Beltaro Sistemas\BeltaroPOS", "Código da loja", null);
                                if (x1 != null)
                                    resultado = "BeltaroPOS";
                            }
                        }

                       
                    }
                    break;
                case ProdutosBeltaro.BeltaroERP:
                    if (resultado.Length == 0)
                    {
                        // The ERP case needs only the key, which CreateSubKey creates, so it
                        // yields its name whenever the key can be opened.
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\Visual Beltaro\8.1"))
                        {
                            if (key != null)
                            {
                                resultado = "Visual Beltaro";
                            }

                        }
                    }
                    break;

                case ProdutosBeltaro.BeltaroPOWS:
                    if (resultado.Length == 0)
                    {
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\BeltaroPOWS\Código da loja"))
                        {
                            if (key != null)
                            {
                                object x1 = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Beltaro Sistemas\BeltaroPOWS", "Código da loja", null);
                                // Both the POWS and the POS probes return the name "BeltaroPOS".
                                if (x1 != null)
                                    resultado = "BeltaroPOS";
                           }

                        }
                    }
                    break;
                // BeltaroPOS-e needs no store-code value; the key alone, created if absent, yields
                // the name.
                case ProdutosBeltaro.BeltaroPOSe:
                    if (resultado.Length == 0)
                    {
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\BeltaroPOS-e"))
                        {
                            if (key != null)
                            {
                                resultado = "BeltaroPOS-e";
                            }

                        }
                    }

                    break;
                default:
                    resultado = "";
                    break;
            }

            return resultado;
        }

        /// <summary>
        /// Reads the "Código da loja" value of the chosen product key as text, creating that key
        /// first. Because the key then exists, Registry.GetValue returns the "" default for a
        /// missing value instead of null, and ToString turns a non-string value, such as a DWORD
        /// 12, into "12". BeltaroERP and any other product give "".
        /// </summary>
        public static string ObtemCodigoFilial(ProdutosBeltaro produto)
        {
            string sCodigoFilial = "";
            switch (produto)
            {
                case ProdutosBeltaro.BeltaroPOS:
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\BeltaroPOS"))
                    {
                        if (key != null)
                            sCodigoFilial = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Beltaro Sistemas\BeltaroPOS", "Código da loja", "").ToString();
                    }
                    break;
                case ProdutosBeltaro.BeltaroPOWS:
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\BeltaroPOWS"))
                    {
                        if (key != null)
                            sCodigoFilial = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Beltaro Sistemas\BeltaroPOWS", "Código da loja", "").ToString();
                    }
                    break;
                case ProdutosBeltaro.BeltaroPOSe:
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\BeltaroPOS-e"))
                    {
                        if (key != null)
                            sCodigoFilial = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Beltaro Sistemas\BeltaroPOS-e", "Código da loja", "").ToString();
                    }
                    break;
                
                default:
                    break;
            }
            return sCodigoFilial;
        }
    }
}
