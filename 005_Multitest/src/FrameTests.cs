/*
 * Keeps a checked list of test plugins and turns the user's checks into live test objects. Plugins
 * are public, non-abstract types implementing ITestInterface, found in the DLLs of a Plugins
 * folder under the current directory. TestsConfigRead fills the list, checking every plugin, then
 * applies the enabled flags saved in an XML file under the roaming application data folder;
 * TestsConfigSave writes those flags back. LoadTests and UpdateTests match list items to freshly
 * created plugin instances by comparing item text with GetCaption, so they rely on TestsConfigRead
 * having filled the list first. A DLL that fails is reported by a message box in those two, and
 * skipped silently while the list is filled.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CommonLib;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Multitest
{
    public partial class FrameTests : UserControl
    {
        #region Конструктор
        public FrameTests()
        {
            // Only builds the controls; the list stays empty until TestsConfigRead is called.
            InitializeComponent();
        }
        #endregion
        #region Методы
        #region Для работы с файлами дополнении
        /// <summary>
        /// Метод формирования списка файлов дополнении
        /// </summary>
        /// <param name="TestsPath">
        /// Сюда будут записаны пути файлов дополнении
        /// </param>
        private void GetTestsFilesList(Collection<string> TestsPath)
        {
            // Cleared first so a reused collection holds only the results of this scan.
            TestsPath.Clear();
            // Создаем папку
            string path_to_folder = Directory.GetCurrentDirectory() + "\\Plugins";
            // Creating a missing folder lets the scan below return an empty array instead of
            // throwing.
            if (!Directory.Exists(path_to_folder))
                Directory.CreateDirectory(path_to_folder);
            // Формируем список файлов
            string[] files = Directory.GetFiles(path_to_folder, "*.dll");
            // GetFiles searches only the top level of the folder, so DLLs in subfolders are not
            // found; the paths are full because the folder path is built from the absolute current
            // directory.
            foreach (string file in files)
                TestsPath.Add(file);
        }
        /// <summary>
        /// Заполняет внутренний контейнер объектов тестов
        /// </summary>
        public void LoadTests(Collection<ITestInterface> Tests)
        {
            // Проверяем корректность переданной коллекций
            // Если передано неинициализированный контейнер - выходим
            if (Tests == null)
                return;

            // Tests is appended to, not cleared, so calling this twice on one collection adds a
            // second set of instances.
            Collection<string> TestsPath = new Collection<string>();

            GetTestsFilesList(TestsPath);

            // Проходим по всем файлам дополнении
            foreach (string DLL_path in TestsPath)
            {
                // The try covers one DLL, so a failure in loading, in GetTypes or in any
                // constructor skips the rest of that DLL only, and instances already added from it
                // stay in Tests.
                try
                {
                    // Получаем список типов дополнении
                    Type[] testsTypes = Assembly.LoadFrom(DLL_path).GetTypes();
                    foreach (Type type in testsTypes)
                    {
                        // IsPublic is false for nested types, so only top-level public classes
                        // qualify; the interface is looked up by name with case ignored.
                        if ((type.IsPublic == true) &&
                            (type.IsAbstract == false) &&
                            (type.GetInterface("ITestInterface", true) != null))
                        {
                            // Получаем экземпляр тестового объекта
                            ITestInterface test = (ITestInterface)Activator.CreateInstance(type);

                            // An instance is created for every qualifying type even when no
                            // checked item wants it; it is added once per checked item whose text
                            // equals its caption, so two checked items with the same text add it
                            // twice.
                            foreach (CheckedListBoxItem item in checkedListBoxControlTests.Items)
                            {
                                if (item.Description == test.GetCaption() &&
                                    item.CheckState == CheckState.Checked)
                                    Tests.Add(test);
                            }
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // Both handlers only show the message and move on to the next DLL.
                    XtraMessageBox.Show(ex.Message);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Метод обновления списка доступных тестов
        /// </summary>
        /// <param name="tests">список тестов</param>
        public void UpdateTests(Collection<ITestInterface> tests)
        {
            // Проверяем корректность переданной коллекций
            // Если передано неинициализированный контейнер - выходим
            if (tests == null)
                return;

            Collection<string> TestsPath = new Collection<string>();

            // The plugin paths are only used by the adding pass below but are gathered once up
            // front.
            GetTestsFilesList(TestsPath);
            // Удаляем из списка выключенные тесты
            foreach (CheckedListBoxItem item in checkedListBoxControlTests.Items)
            {
                // Every test whose caption equals an unchecked item's text is removed, duplicates
                // included.
                if (item.CheckState == CheckState.Unchecked)
                {
                    for (int i = 0; i < tests.Count; i++)
                    {
                        if (item.Description == tests[i].GetCaption())
                        {
                            tests.RemoveAt(i);
                            // Stepping back after RemoveAt re-tests the entry that slid into slot
                            // i; with [A, B, B] and B unchecked, i=1 removes B giving [A, B], i
                            // drops to 0 then rises to 1, and the second B is removed too.
                            i--;
                        }
                    }
                }
            }

            // Проходим по всем элементам контроллера Тестов
            foreach (CheckedListBoxItem item in checkedListBoxControlTests.Items)
            {
                // Items in the indeterminate state are neither removed above nor added here.
                if (item.CheckState == CheckState.Checked)
                {
                    // Проверяем что этого теста нет в коллекции
                    bool isOk = false;
                    // The search stops at the first caption match, so a test already in the
                    // collection is not created again.
                    for (int i = 0; i < tests.Count && isOk == false; i++)
                    {
                        if (item.Description == tests[i].GetCaption())
                            isOk = true;
                    }
                    // Only a missing test triggers a rescan, but each missing checked item reloads
                    // every DLL and instantiates every plugin type once more.
                    if (isOk == false)
                    {
                        // Проходим по файлам
                        foreach (string DLL_path in TestsPath)
                        {
                            try
                            {
                                // Получаем список типов дополнении
                                Type[] testsTypes = Assembly.LoadFrom(DLL_path).GetTypes();
                                foreach (Type type in testsTypes)
                                {
                                    if ((type.IsPublic == true) &&
                                        (type.IsAbstract == false) &&
                                        (type.GetInterface("ITestInterface", true) != null))
                                    {
                                        // Получаем экземпляр тестового объекта
                                        ITestInterface test = (ITestInterface)Activator.CreateInstance(type);
                                        // Instances whose caption differs are created and dropped;
                                        // if several types share the caption, each of them is
                                        // added.
                                        if (item.Description == test.GetCaption())
                                        {
                                            // Добавляем в тестов
                                            tests.Add(test);
                                        }
                                    }
                                }
                            }
                            catch (ReflectionTypeLoadException ex)
                            {
                                // Errors are reported per DLL for each missing item, so one broken
                                // DLL can show the same message several times in one call.
                                XtraMessageBox.Show(ex.Message);
                            }
                            catch (Exception ex)
                            {
                                XtraMessageBox.Show(ex.Message);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Конфигурации
        /// <summary>
        /// Метод сохранения конфигурации в файл
        /// </summary>
        public void TestsConfigSave()
        {
            // Формируем путь
            string folder_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Dorlabex\\Multitest\\config.xml";
            // Сохраняем настройки во внешний файл
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Encoding = Encoding.Unicode,
                Indent = true,
                IndentChars = "\t",
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true
            };
            // Проверяем, что есть элементы для сохранения
            if (checkedListBoxControlTests.ItemCount == 0)
                return;
            // Создаем файл
            FileStream fs;
            // An empty list returns before this point, so an existing file is kept rather than
            // replaced by an empty root.
            try
            {
                // FileMode.Create truncates an existing file, but the folder is not created here;
                // if it is missing the save is abandoned with a message, which is why
                // TestsConfigRead, which creates it, should run first.
                fs = new FileStream(folder_path, FileMode.Create);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return;
            }
            // The settings write UTF-16 text with no XML declaration, tab indents and each
            // attribute on its own line; the output is a TestsConfig root with one Test element
            // per item carrying Name and Enabled.
            XmlWriter writer = XmlWriter.Create(fs, settings);
            // Start document
            writer.WriteStartElement("TestsConfig");
            foreach (CheckedListBoxItem item in checkedListBoxControlTests.Items)
            {
                writer.WriteStartElement("Test");
                writer.WriteStartAttribute("Name");
                writer.WriteValue(item.Description);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("Enabled");
                // WriteValue on a bool writes true or false, so an indeterminate item is saved as
                // false.
                writer.WriteValue(item.CheckState==CheckState.Checked);
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }
            // Close element
            writer.WriteEndElement();
            // The writer is closed before the stream so its buffered output reaches the file.
            writer.Close();
            fs.Close();
        }
        /// <summary>
        /// Метод чтения конфигурации из файла
        /// </summary>
        public void TestsConfigRead()
        {
            // Формируем путь
            string folder_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Dorlabex\\Multitest\\config.xml";
            // Создаем директорию appdata/dorlabex/multitest
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Dorlabex\\Multitest"))
            {
                // Creates the folder that TestsConfigSave writes into.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Dorlabex\\Multitest");
            }
            Collection<string> TestsPath = new Collection<string>();
            // Items are added without clearing the list, so a second call lists every plugin
            // twice.
            GetTestsFilesList(TestsPath);
            // Проходим по всем файлам дополнении
            foreach (string DLL_path in TestsPath)
            {
                // Any failure for a DLL is swallowed, so a broken plugin simply does not appear in
                // the list.
                try
                {
                    // Получаем список типов дополнении
                    Type[] testsTypes = Assembly.LoadFrom(DLL_path).GetTypes();
                    foreach (Type type in testsTypes)
                    {
                        if ((type.IsPublic == true) &&
                            (type.IsAbstract == false) &&
                            (type.GetInterface("ITestInterface", true) != null))
                        {
                            // Получаем экземпляр тестового объекта
                            ITestInterface test = (ITestInterface)Activator.CreateInstance(type);
                            // Each item holds the instance as its value and the caption as its
                            // text, and starts checked and enabled, so a plugin absent from the
                            // saved file stays enabled.
                            checkedListBoxControlTests.Items.Add(test, test.GetCaption(), CheckState.Checked, true);
                        }
                    }
                }
                catch
                {
                }
            }
            // Проверяем что файл  существует
            if (File.Exists(folder_path))
            {
                // The using block closes the stream on every return below.
                using (FileStream fs = new FileStream(folder_path, FileMode.Open))
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    document.XmlResolver = null;
                    try
                    {
                        document.Load(fs);
                    }
                    catch
                    {
                        // Unparsable XML leaves every item checked, as added above.
                        return;
                    }

                    // The root is found only if it is named TestsConfig. Each child then sets
                    // every item whose text equals its Name attribute, using Enabled converted by
                    // CXMLex.GetNodeBoolValue with false as its second argument; names with no
                    // matching item are ignored.
                    XmlNode booksNode = document.SelectSingleNode("TestsConfig");
                    // Проверяем что узел существует
                    if (booksNode == null)
                        return;
                    // Проходим по всем дочерним узлам
                    foreach (XmlNode node in booksNode)
                    {
                        // Получаем имя тестового модуля
                        string name = node.SelectSingleNode("@Name").InnerText;
                        // Получаем выбор модуля
                        bool enabled = CXMLex.GetNodeBoolValue(node.SelectSingleNode("@Enabled"), false);
                        // Перебираем строки контролла
                        foreach (CheckedListBoxItem item in checkedListBoxControlTests.Items)
                        {
                            // Если имя соответствует
                            if (item.Description == name)
                            {
                                // Включаем выключаем элемент контролла
                                item.CheckState = enabled ? CheckState.Checked : CheckState.Unchecked;
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
