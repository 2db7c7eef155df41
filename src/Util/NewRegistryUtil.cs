/*
 * Both helpers use one fixed HKEY_CURRENT_USER path and open it with CreateSubKey, so even a read
 * leaves the key created.
 */
using Microsoft.Win32;

namespace FenbeRio.Util
{
    /// <summary>
    /// Reads and writes string values under the per-user Visual Beltaro 8.1 key.
    /// </summary>
    public static class NewRegistryUtil
    {

        /// <summary>
        /// A missing or non-string value gives "", and so does a null key.
        /// </summary>
        public static string RetornaValorRegistry(string chave)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\Visual Beltaro\8.1"))
            {
                if (key != null)
                    return key.GetValue(chave) as string ?? "";
            }
            return "";
        }

        /// <summary>
        /// A null name or value is ignored instead of being written.
        /// </summary>
        public static void GravaValorRegistry(string chave, string valor)
        {
            if (chave is null)
                return;
            if (valor is null)
                return;

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Beltaro Sistemas\Visual Beltaro\8.1"))
            {
                if (key == null)
                    return;
                key.SetValue(chave, valor);
            }

        }

    }
}
