namespace Multitest.Properties {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // классом с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Multitest.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурсов со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap bookmark_folder {
            get {
                object obj = ResourceManager.GetObject("bookmark_folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bookmark_new_2 {
            get {
                object obj = ResourceManager.GetObject("bookmark_new_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bsvchk {
            get {
                object obj = ResourceManager.GetObject("bsvchk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Базовая проверка компонентов
        /// </summary>
        public static string BSVCHK_form_caption {
            get {
                return ResourceManager.GetString("BSVCHK_form_caption", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap cancel_32x32 {
            get {
                object obj = ResourceManager.GetObject("cancel_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Chart_xy {
            get {
                object obj = ResourceManager.GetObject("Chart_xy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Chart_xy_save {
            get {
                object obj = ResourceManager.GetObject("Chart_xy_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap document_close_2 {
            get {
                object obj = ResourceManager.GetObject("document_close_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap document_save_all {
            get {
                object obj = ResourceManager.GetObject("document_save_all", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap edit_delete_5 {
            get {
                object obj = ResourceManager.GetObject("edit_delete_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Exit {
            get {
                object obj = ResourceManager.GetObject("Exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_black {
            get {
                object obj = ResourceManager.GetObject("flag_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_black1 {
            get {
                object obj = ResourceManager.GetObject("flag_black1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_blue {
            get {
                object obj = ResourceManager.GetObject("flag_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_green {
            get {
                object obj = ResourceManager.GetObject("flag_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_magenta {
            get {
                object obj = ResourceManager.GetObject("flag_magenta", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_yellow {
            get {
                object obj = ResourceManager.GetObject("flag_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject("Help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help_contents {
            get {
                object obj = ResourceManager.GetObject("help_contents", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для данного режима анализатора параметры фазовых шумов недоступны
        /// </summary>
        public static string Hint_PS_na {
            get {
                return ResourceManager.GetString("Hint_PS_na", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap keyboard {
            get {
                object obj = ResourceManager.GetObject("keyboard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap List {
            get {
                object obj = ResourceManager.GetObject("List", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Loop {
            get {
                object obj = ResourceManager.GetObject("Loop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap marker {
            get {
                object obj = ResourceManager.GetObject("marker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap marker_black {
            get {
                object obj = ResourceManager.GetObject("marker_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap marker_blue {
            get {
                object obj = ResourceManager.GetObject("marker_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap marker_green {
            get {
                object obj = ResourceManager.GetObject("marker_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap marker_magenta {
            get {
                object obj = ResourceManager.GetObject("marker_magenta", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap marker_red {
            get {
                object obj = ResourceManager.GetObject("marker_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap mt_splashscr {
            get {
                object obj = ResourceManager.GetObject("mt_splashscr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_32x32 {
            get {
                object obj = ResourceManager.GetObject("next_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap No_small {
            get {
                object obj = ResourceManager.GetObject("No_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Open_file {
            get {
                object obj = ResourceManager.GetObject("Open_file", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Open_v2 {
            get {
                object obj = ResourceManager.GetObject("Open_v2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap OpenFile_small {
            get {
                object obj = ResourceManager.GetObject("OpenFile_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap pause_32x32 {
            get {
                object obj = ResourceManager.GetObject("pause_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Pinion {
            get {
                object obj = ResourceManager.GetObject("Pinion", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Play {
            get {
                object obj = ResourceManager.GetObject("Play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap play_32x32 {
            get {
                object obj = ResourceManager.GetObject("play_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap previewchart_32x32 {
            get {
                object obj = ResourceManager.GetObject("previewchart_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap R4M {
            get {
                object obj = ResourceManager.GetObject("R4M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Save_data {
            get {
                object obj = ResourceManager.GetObject("Save_data", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Savesmall {
            get {
                object obj = ResourceManager.GetObject("Savesmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Settings {
            get {
                object obj = ResourceManager.GetObject("Settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Начать.
        /// </summary>
        public static string StartBtn_start {
            get {
                return ResourceManager.GetString("StartBtn_start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановить!.
        /// </summary>
        public static string StartBtn_stop {
            get {
                return ResourceManager.GetString("StartBtn_stop", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject("stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap stop_32x32 {
            get {
                object obj = ResourceManager.GetObject("stop_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap stop_32x321 {
            get {
                object obj = ResourceManager.GetObject("stop_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Адрес:.
        /// </summary>
        public static string strAddr {
            get {
                return ResourceManager.GetString("strAddr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на внимание.
        /// </summary>
        public static string strAttrntion {
            get {
                return ResourceManager.GetString("strAttrntion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выход.
        /// </summary>
        public static string strCloseProgCapt {
            get {
                return ResourceManager.GetString("strCloseProgCapt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы уверены, что хотите выйти из Программы?.
        /// </summary>
        public static string strCloseProgInfo {
            get {
                return ResourceManager.GetString("strCloseProgInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановить текущий процесс измерения и выйти?.
        /// </summary>
        public static string strCloseProgStop {
            get {
                return ResourceManager.GetString("strCloseProgStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на I₁+jQ₁[0].
        /// </summary>
        public static string strComplexFormats0 {
            get {
                return ResourceManager.GetString("strComplexFormats0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на I₂+jQ₂[0].
        /// </summary>
        public static string strComplexFormats1 {
            get {
                return ResourceManager.GetString("strComplexFormats1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R∠Z[0].
        /// </summary>
        public static string strComplexFormats2 {
            get {
                return ResourceManager.GetString("strComplexFormats2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R∠ρ[0].
        /// </summary>
        public static string strComplexFormats3 {
            get {
                return ResourceManager.GetString("strComplexFormats3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R∠φ[0].
        /// </summary>
        public static string strComplexFormats4 {
            get {
                return ResourceManager.GetString("strComplexFormats4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на I₁.
        /// </summary>
        public static string strComplexUnits0 {
            get {
                return ResourceManager.GetString("strComplexUnits0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на I₂.
        /// </summary>
        public static string strComplexUnits1 {
            get {
                return ResourceManager.GetString("strComplexUnits1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R.
        /// </summary>
        public static string strComplexUnits2 {
            get {
                return ResourceManager.GetString("strComplexUnits2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R.
        /// </summary>
        public static string strComplexUnits3 {
            get {
                return ResourceManager.GetString("strComplexUnits3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на R.
        /// </summary>
        public static string strComplexUnits4 {
            get {
                return ResourceManager.GetString("strComplexUnits4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скопировать в буфер.
        /// </summary>
        public static string strCopy {
            get {
                return ResourceManager.GetString("strCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку со сведениями об авторских правах.
        /// </summary>
        public static string strCopyright {
            get {
                return ResourceManager.GetString("strCopyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется  соединение с измерительным блоком.
        /// </summary>
        public static string strCUconnection {
            get {
                return ResourceManager.GetString("strCUconnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Успешное соединение с измерительным блоком.
        /// </summary>
        public static string strCUSucc {
            get {
                return ResourceManager.GetString("strCUSucc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Декларация соответствия.
        /// </summary>
        public static string strDecl {
            get {
                return ResourceManager.GetString("strDecl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        public static string strErrCaption {
            get {
                return ResourceManager.GetString("strErrCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка измерений. Измеритель фазового шума не обнаружен.
        /// </summary>
        public static string strErrG7 {
            get {
                return ResourceManager.GetString("strErrG7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка!.
        /// </summary>
        public static string strErrorrrr {
            get {
                return ResourceManager.GetString("strErrorrrr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка измерений. Измерительная система Р4М не обнаружена.
        /// </summary>
        public static string strErrR4M {
            get {
                return ResourceManager.GetString("strErrR4M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка измерений. Измерительная система СК4М не обнаружена.
        /// </summary>
        public static string strErrSK4M {
            get {
                return ResourceManager.GetString("strErrSK4M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось выключить измеритель фазового шума.
        /// </summary>
        public static string strErrStatusG7 {
            get {
                return ResourceManager.GetString("strErrStatusG7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена измерений. Не удалось выключить Р4М.
        /// </summary>
        public static string strErrStatusR4M {
            get {
                return ResourceManager.GetString("strErrStatusR4M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена измерений. Не удалось выключить СК4М.
        /// </summary>
        public static string strErrStatusSK4M {
            get {
                return ResourceManager.GetString("strErrStatusSK4M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется  соединение с измерителем фазового шума.
        /// </summary>
        public static string strG7Connection {
            get {
                return ResourceManager.GetString("strG7Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Успешное соединение с измерителем фазового шума.
        /// </summary>
        public static string strG7Succ {
            get {
                return ResourceManager.GetString("strG7Succ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лицензия на этот компьютер не активирована. Пожалуйста, пройдите Процедуру регистрации.
        /// </summary>
        public static string strLicDelConfirmation {
            get {
                return ResourceManager.GetString("strLicDelConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация.
        /// </summary>
        public static string strLicReg {
            get {
                return ResourceManager.GetString("strLicReg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данная копия Программы является незарегистрированной.
        /// </summary>
        public static string strLicUnreg {
            get {
                return ResourceManager.GetString("strLicUnreg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подготовка измерений.
        /// </summary>
        public static string strLng {
            get {
                return ResourceManager.GetString("strLng", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор языка.
        /// </summary>
        public static string strLngCaption {
            get {
                return ResourceManager.GetString("strLngCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Результат измерений содержит ошибки для части измерительных каналов. Соответствующие графики не будут отображены..
        /// </summary>
        public static string strMeasCorruptError {
            get {
                return ResourceManager.GetString("strMeasCorruptError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Измерения завершены.
        /// </summary>
        public static string strMeasSucc {
            get {
                return ResourceManager.GetString("strMeasSucc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка. Не удалось получить данные результатов измерений.
        /// </summary>
        public static string strMeasUnable {
            get {
                return ResourceManager.GetString("strMeasUnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Процесс измерений выполняется.
        /// </summary>
        public static string strMeasuring {
            get {
                return ResourceManager.GetString("strMeasuring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка. Результат измерений содержит ошибки для всех измерительных каналов.
        /// </summary>
        public static string strMeasUserCorrupt {
            get {
                return ResourceManager.GetString("strMeasUserCorrupt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Память.
        /// </summary>
        public static string strMem {
            get {
                return ResourceManager.GetString("strMem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Хранилище.
        /// </summary>
        public static string strMemory {
            get {
                return ResourceManager.GetString("strMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чтобы отобразить результаты последнего измерение, нажмите кнопку «Начать».
        ///Для отображения результата предыдущих измерений и/или результатов из файла откройте профиль.
        ///.
        /// </summary>
        public static string strMemoryText {
            get {
                return ResourceManager.GetString("strMemoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить текущее содержимое вкладки «Результаты»?.
        /// </summary>
        public static string strMessageSaveProfile {
            get {
                return ResourceManager.GetString("strMessageSaveProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание!.
        /// </summary>
        public static string strMsgTrcMemCaption {
            get {
                return ResourceManager.GetString("strMsgTrcMemCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запуск нового измерения очистит хранилище. Продолжить?.
        /// </summary>
        public static string strMsgTrcMemText {
            get {
                return ResourceManager.GetString("strMsgTrcMemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на N/A.
        /// </summary>
        public static string strNA {
            get {
                return ResourceManager.GetString("strNA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось проверить состояние лицензии.
        ///Пожалуйства, попробуйте выполнить проверку еще раз.
        ///После 14 дней работы программы с незарегистрированной копией необходимо будет активировать ее с помощью регистрационного ключа.
        ///После этого интервала программа перейдет в режим ограниченной функциональности и регистрация будет необходима постоянно..
        /// </summary>
        public static string strNeedReg {
            get {
                return ResourceManager.GetString("strNeedReg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Несоответсвие октавных и машинных слов!.
        /// </summary>
        public static string strOptionR4MError {
            get {
                return ResourceManager.GetString("strOptionR4MError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профиль.
        /// </summary>
        public static string strProfile_i {
            get {
                return ResourceManager.GetString("strProfile_i", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание.
        /// </summary>
        public static string strProfileAttention {
            get {
                return ResourceManager.GetString("strProfileAttention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущая конфигурация не использует профили.
        ///Сохранить конфигурацию в профиль по умолчанию?.
        /// </summary>
        public static string strProfileCaption {
            get {
                return ResourceManager.GetString("strProfileCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профиль по умолчанию.
        /// </summary>
        public static string strProfileDefault {
            get {
                return ResourceManager.GetString("strProfileDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удаление профиля.
        /// </summary>
        public static string StrProfileDelete {
            get {
                return ResourceManager.GetString("StrProfileDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Хотите удалить профиль?.
        /// </summary>
        public static string StrProfileDeleteText {
            get {
                return ResourceManager.GetString("StrProfileDeleteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл профиля содержит ошибки в атрибутах либо узлах. Невозможно выполнить чтение файла..
        /// </summary>
        public static string strProfileIncorrect {
            get {
                return ResourceManager.GetString("strProfileIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открытие файла профиля.
        /// </summary>
        public static string StrProfileOpen {
            get {
                return ResourceManager.GetString("StrProfileOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на При прежнем профиле Ваш вариант не поддерживается.
        ///Хотите перейти на новую схему?.
        /// </summary>
        public static string StrProfileOpenText {
            get {
                return ResourceManager.GetString("StrProfileOpenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения профиля!.
        /// </summary>
        public static string strProfileReadingError {
            get {
                return ResourceManager.GetString("strProfileReadingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранение профиля.
        /// </summary>
        public static string strProfileSave {
            get {
                return ResourceManager.GetString("strProfileSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Профиль сохранен..
        /// </summary>
        public static string strProfileSavedAs {
            get {
                return ResourceManager.GetString("strProfileSavedAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется  соединение с блоком измерений фазового шума.
        /// </summary>
        public static string strPSConnection {
            get {
                return ResourceManager.GetString("strPSConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Число выполнения измерений – {0}.
        ///Выполняется {1} измерение.
        ///Измерения ф.ш. сигнала генератора X5..
        /// </summary>
        public static string strPSCount {
            get {
                return ResourceManager.GetString("strPSCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Pвых МШУ1 [0].
        /// </summary>
        public static string strPwr {
            get {
                return ResourceManager.GetString("strPwr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется  соединение с измерительной системой Р4М.
        /// </summary>
        public static string strR4MConnection {
            get {
                return ResourceManager.GetString("strR4MConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Успешное соединение с измерительной системой Р4М.
        /// </summary>
        public static string strR4MSucc {
            get {
                return ResourceManager.GetString("strR4MSucc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется  соединение с измерительной системой СК4М.
        /// </summary>
        public static string strSK4MConnection {
            get {
                return ResourceManager.GetString("strSK4MConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Успешное соединение с измерительной системой СК4М.
        /// </summary>
        public static string strSK4MSucc {
            get {
                return ResourceManager.GetString("strSK4MSucc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется проверка качества согласования.
        /// </summary>
        public static string strStartStatus {
            get {
                return ResourceManager.GetString("strStartStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверка выполнена!.
        /// </summary>
        public static string strStatusString0 {
            get {
                return ResourceManager.GetString("strStatusString0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка! Измерение отменено!.
        /// </summary>
        public static string strStatusString1 {
            get {
                return ResourceManager.GetString("strStatusString1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! Соединение потеряно.Измерение отменено!.
        /// </summary>
        public static string strStatusString2 {
            get {
                return ResourceManager.GetString("strStatusString2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверка завершена.
        /// </summary>
        public static string strStatusString3 {
            get {
                return ResourceManager.GetString("strStatusString3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при попытке открыть измерительную конфигурацию. Тестовая процедура не существует или не может быть загружена. Если ошибка возникает постоянно, обратитесь в тех. поддержку..
        /// </summary>
        public static string strTestError {
            get {
                return ResourceManager.GetString("strTestError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурация тестов.
        /// </summary>
        public static string strTestList {
            get {
                return ResourceManager.GetString("strTestList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка тестовых процедур произойдет после перезапуска программы. Продолжить?.
        /// </summary>
        public static string strTestsUnloaded {
            get {
                return ResourceManager.GetString("strTestsUnloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Спасибо.
        /// </summary>
        public static string strThx {
            get {
                return ResourceManager.GetString("strThx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия: {0}.
        /// </summary>
        public static string strVer {
            get {
                return ResourceManager.GetString("strVer", resourceCulture);
            }
        }
        
        public static System.Drawing.Icon test_0 {
            get {
                object obj = ResourceManager.GetObject("test_0", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon test_1 {
            get {
                object obj = ResourceManager.GetObject("test_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon test_2 {
            get {
                object obj = ResourceManager.GetObject("test_2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon test_3 {
            get {
                object obj = ResourceManager.GetObject("test_3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на дБ.
        /// </summary>
        public static string unitDB {
            get {
                return ResourceManager.GetString("unitDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на дБм.
        /// </summary>
        public static string unitDBM {
            get {
                return ResourceManager.GetString("unitDBM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на дБкВт.
        /// </summary>
        public static string unitDBN {
            get {
                return ResourceManager.GetString("unitDBN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на МГц.
        /// </summary>
        public static string unitMHz {
            get {
                return ResourceManager.GetString("unitMHz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на с.
        /// </summary>
        public static string unitTime {
            get {
                return ResourceManager.GetString("unitTime", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Wait {
            get {
                object obj = ResourceManager.GetObject("Wait", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Yes_small {
            get {
                object obj = ResourceManager.GetObject("Yes_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
