namespace TestPLDGain.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TestPLDGain.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        ///   Поиск локализованного ресурса типа System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Collapsed {
            get {
                object obj = ResourceManager.GetObject("Collapsed", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск локализованного ресурса типа System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Expanded {
            get {
                object obj = ResourceManager.GetObject("Expanded", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string msgCalibProcess {
            get {
                return ResourceManager.GetString("msgCalibProcess", resourceCulture);
            }
        }
        
        internal static string strAttention {
            get {
                return ResourceManager.GetString("strAttention", resourceCulture);
            }
        }
        
        internal static string strCalDone {
            get {
                return ResourceManager.GetString("strCalDone", resourceCulture);
            }
        }
        
        internal static string strCalib {
            get {
                return ResourceManager.GetString("strCalib", resourceCulture);
            }
        }
        
        internal static string strCalibFinished {
            get {
                return ResourceManager.GetString("strCalibFinished", resourceCulture);
            }
        }
        
        internal static string strCalibText {
            get {
                return ResourceManager.GetString("strCalibText", resourceCulture);
            }
        }
        
        internal static string strCalWarning {
            get {
                return ResourceManager.GetString("strCalWarning", resourceCulture);
            }
        }
        
        internal static string strConnectGen {
            get {
                return ResourceManager.GetString("strConnectGen", resourceCulture);
            }
        }
        
        internal static string strConnecting {
            get {
                return ResourceManager.GetString("strConnecting", resourceCulture);
            }
        }
        
        internal static string strCPin {
            get {
                return ResourceManager.GetString("strCPin", resourceCulture);
            }
        }
        
        internal static string strCPout {
            get {
                return ResourceManager.GetString("strCPout", resourceCulture);
            }
        }
        
        internal static string strDB {
            get {
                return ResourceManager.GetString("strDB", resourceCulture);
            }
        }
        
        internal static string strDBM {
            get {
                return ResourceManager.GetString("strDBM", resourceCulture);
            }
        }
        
        internal static string strDifferentRange {
            get {
                return ResourceManager.GetString("strDifferentRange", resourceCulture);
            }
        }
        
        internal static string strEmpty {
            get {
                return ResourceManager.GetString("strEmpty", resourceCulture);
            }
        }
        
        internal static string strErrorCal {
            get {
                return ResourceManager.GetString("strErrorCal", resourceCulture);
            }
        }
        
        internal static string strErrorConnect {
            get {
                return ResourceManager.GetString("strErrorConnect", resourceCulture);
            }
        }
        
        internal static string strErrorTimeout {
            get {
                return ResourceManager.GetString("strErrorTimeout", resourceCulture);
            }
        }
        
        internal static string strFrq {
            get {
                return ResourceManager.GetString("strFrq", resourceCulture);
            }
        }
        
        internal static string strGen {
            get {
                return ResourceManager.GetString("strGen", resourceCulture);
            }
        }
        
        internal static string strInfo {
            get {
                return ResourceManager.GetString("strInfo", resourceCulture);
            }
        }
        
        internal static string strIntervalUnit {
            get {
                return ResourceManager.GetString("strIntervalUnit", resourceCulture);
            }
        }
        
        internal static string strMHZ {
            get {
                return ResourceManager.GetString("strMHZ", resourceCulture);
            }
        }
        
        internal static string strNameMeasPower {
            get {
                return ResourceManager.GetString("strNameMeasPower", resourceCulture);
            }
        }
        
        internal static string strNameMeasTR {
            get {
                return ResourceManager.GetString("strNameMeasTR", resourceCulture);
            }
        }
        
        internal static string strPow {
            get {
                return ResourceManager.GetString("strPow", resourceCulture);
            }
        }
        
        internal static string strProfile {
            get {
                return ResourceManager.GetString("strProfile", resourceCulture);
            }
        }
        
        internal static string strRangeMHZ {
            get {
                return ResourceManager.GetString("strRangeMHZ", resourceCulture);
            }
        }
        
        internal static string strSyn {
            get {
                return ResourceManager.GetString("strSyn", resourceCulture);
            }
        }
        
        internal static string strTestCaption {
            get {
                return ResourceManager.GetString("strTestCaption", resourceCulture);
            }
        }
        
        internal static string strTR {
            get {
                return ResourceManager.GetString("strTR", resourceCulture);
            }
        }
        
        internal static string strUSBDisconnected {
            get {
                return ResourceManager.GetString("strUSBDisconnected", resourceCulture);
            }
        }
    }
}
