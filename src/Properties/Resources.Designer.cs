namespace FenbeRio.Properties {
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FenbeRio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso de tipo de alta segurança.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a TEF_GERTEC.
        /// </summary>
        internal static string DTEF_INTERFACE_TEF {
            get {
                return ResourceManager.GetString("DTEF_INTERFACE_TEF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CliTef32I.exe.
        /// </summary>
        internal static string DTEF_TEF_CLIENT_PATH {
            get {
                return ResourceManager.GetString("DTEF_TEF_CLIENT_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a .T..
        /// </summary>
        internal static string DTEF_UTILIZA_PADRAO_DTEF {
            get {
                return ResourceManager.GetString("DTEF_UTILIZA_PADRAO_DTEF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a .T..
        /// </summary>
        internal static string DTEF_UTILIZA_TEF {
            get {
                return ResourceManager.GetString("DTEF_UTILIZA_TEF", resourceCulture);
            }
        }
        
        internal static string LINXPAY_LINXPAY_EMAIL {
            get {
                return ResourceManager.GetString("LINXPAY_LINXPAY_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a .T..
        /// </summary>
        internal static string LINXPAY_LINXPAY_EMAIL_AUTENTICA {
            get {
                return ResourceManager.GetString("LINXPAY_LINXPAY_EMAIL_AUTENTICA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a 587.
        /// </summary>
        internal static string LINXPAY_LINXPAY_EMAIL_PORTA {
            get {
                return ResourceManager.GetString("LINXPAY_LINXPAY_EMAIL_PORTA", resourceCulture);
            }
        }
        
        internal static string LINXPAY_LINXPAY_EMAIL_SENHA {
            get {
                return ResourceManager.GetString("LINXPAY_LINXPAY_EMAIL_SENHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Z.
        /// </summary>
        internal static string LINXPAY_LINXPAY_PARCELA_PGTO {
            get {
                return ResourceManager.GetString("LINXPAY_LINXPAY_PARCELA_PGTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a smtp.gmail.com.
        /// </summary>
        internal static string LINXPAY_LINXPAY_SERVIDOR_EMAIL {
            get {
                return ResourceManager.GetString("LINXPAY_LINXPAY_SERVIDOR_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a http://localhost:8092/api/.
        /// </summary>
        internal static string LINXPAY_LINXPAY_URL_SHOPPING {
            get {
                return ResourceManager.GetString("LINXPAY_LINXPAY_URL_SHOPPING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado do tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap page1_BackgroundImage {
            get {
                object obj = ResourceManager.GetObject("page1.BackgroundImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CSS_BELTARO.
        /// </summary>
        internal static string QRLINX_CHANNEL {
            get {
                return ResourceManager.GetString("QRLINX_CHANNEL", resourceCulture);
            }
        }
        
        internal static string QRLINX_KEY {
            get {
                return ResourceManager.GetString("QRLINX_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Terminal Modelo.
        /// </summary>
        internal static string QRLINX_POS_DESCRIPTION {
            get {
                return ResourceManager.GetString("QRLINX_POS_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a 10000000-1.
        /// </summary>
        internal static string QRLINX_POS_ID {
            get {
                return ResourceManager.GetString("QRLINX_POS_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mobile.
        /// </summary>
        internal static string QRLINX_TARGET {
            get {
                return ResourceManager.GetString("QRLINX_TARGET", resourceCulture);
            }
        }
        
        internal static string QRLINX_URL {
            get {
                return ResourceManager.GetString("QRLINX_URL", resourceCulture);
            }
        }
    }
}
