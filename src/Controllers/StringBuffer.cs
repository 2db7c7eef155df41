/*
 * Wraps three calls on a COM object created by ProgID through late binding, and returns each
 * call's string result or an empty string. Each method creates a fresh instance, so no state is
 * kept between calls. sError is written only when a result is empty, so a message from an earlier
 * call survives a later success.
 */
using System;

namespace FenbeRio.Controllers
{
    class StringBuffer
    {

        public string sError { get; set; }

        public string BuildBuffer()
        {
            string _key = "";
            // No exception is caught: a failure to resolve or create the object, or inside the
            // invoked member, reaches the caller.
            var ChaveApp = Type.GetTypeFromProgID("LnSecurity.StringBuffer");
            object dynamicBeltaro = Activator.CreateInstance(ChaveApp, true);

            var _valuekey = ChaveApp.InvokeMember("BuildBuffer", System.Reflection.BindingFlags.InvokeMethod, null, dynamicBeltaro, null);

            if (!string.IsNullOrEmpty(_valuekey.ToString()))
            {
                _key = _valuekey.ToString();
            }
            else
            {
                // An empty BuildBuffer result is treated as a licence failure, so the caller gets
                // an empty key and this message in sError.
                sError = "O uso nesta loja não está homologado pela Beltaro. Licença expirada!";
            }
            return _key;
        }

        public string LoadBuffer(string key, string value)
        {
            string _key = "";
            var ChaveApp = Type.GetTypeFromProgID("LnSecurity.StringBuffer");
            object dynamicBeltaro = Activator.CreateInstance(ChaveApp, true);
            var _valuekey = ChaveApp.InvokeMember("LoadBuffer", System.Reflection.BindingFlags.InvokeMethod, null, dynamicBeltaro, new object[] { key, value });

            if (!string.IsNullOrEmpty(_valuekey.ToString()))
            {
                _key = _valuekey.ToString();
            }
            else
            {
                // Unlike BuildBuffer, an empty result here clears sError instead of reporting an
                // error; SaveBuffer behaves the same.
                sError = "";
            }
            return _key;
        }
        public string SaveBuffer(string key, string value)
        {
            string _key = "";
            var ChaveApp = Type.GetTypeFromProgID("LnSecurity.StringBuffer");
            object dynamicBeltaro = Activator.CreateInstance(ChaveApp, true);
            var _valuekey = ChaveApp.InvokeMember("SaveBuffer", System.Reflection.BindingFlags.InvokeMethod, null, dynamicBeltaro, new object[] { key, value });

            if (!string.IsNullOrEmpty(_valuekey.ToString()))
            {
                _key = _valuekey.ToString();
            }
            else
            {
                sError = "";
            }
            return _key;
        }
    }
}
