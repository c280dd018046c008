using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Core;
using CommonLib;
using MeldeVex;

using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;

using Microsoft.Win32;
using Multitest.Properties;

using Settings = Multitest.Properties.Settings;

namespace Multitest
{
	public partial class MainForm : XtraForm, IMainForm
	{
		// переменные, в которые запоминаем хендлы менеджера и подключения
		private int VisaManager;
		private int R4MSession;
		private int BUSession;
		private int SK4MSession;
		private int G7MSession;
		private int PSSession;
		private int nCurPSCount;

		// объекты, который отвечают за проведение измерений (все объекты, соответствующие сценариям измерений)
		private readonly ResourceManager LocRM = new ResourceManager(typeof(Resources)); // Localized resource manager
		private readonly Collection<ITestInterface> Tests = new Collection<ITestInterface>();
		private ITestInterface SelectedTest;
		private ITestInterface CurrentTest;
		private Collection<String> listConnectedUSBDevices = new Collection<string>();

		// форма настроек
		private FormSetup pFormSetup;
		// форма показа результатов
		private FormResults pFormResults;
		// переменная, хранящая настройки соединений с приборами и текущей моделью
		private MainSettings pSettings;
		// окошко в левом углу, которое показывает проходящее действие
		private FormProcess pFormProcess;
		// форма показа карты сигналов БСВЧ
		private FormMapBSVCHK pFormBSVCHK;
		// хранение названия текущего открытого/сохраннного профиля
		private String sCurrentProfile;
		//переменная, которая показывает, обновлены ли данные после проведения измерения
		private bool bDataUpdated;
		//переменная, которая показывает, что сейчас инициализация программы
		private bool bInitialize;
		//переменные, которые используются при прерывании теста
		private bool bProcFlag;
		private bool bPauseFlag;
		//переменная, которая показывает повторение измерения
		private bool bLoop;
		//цветовая тема приложения
		private string AppTheme = Themes.Light;
		//ширина линии графика
		private int SeriesWidth = 2;
		//признак выхода через кнопку меню (профиль и тема уже сохранены)
		private bool bFormToolClosed;
		//рабочий поток
		private Thread pRunThread;
		//сообщение об ошибке, которую удалось перехватить в рабочем потоке
		private string threadError;
		//константы R4: MinFreq - минимальная поддерживаемая частота; MaxFreq - максимальная поддерживаемая частота;
		private DevConst R4Const;
		private struct DevConst
		{
			public double MinFreq;
			public double MaxFreq;

			public DevConst(double minimum, double maximum)
			{
				this.MinFreq = minimum;
				this.MaxFreq = maximum;
			}
		}

		// настройки соединений с приборами, источника питания и положения окна
		public class MainSettings
		{
			public string Address_R4M;
			public string Address_BU;
			public string Address_G7M;
			public string Address_X5M;
			public string Address_PS;
			public decimal[] PS_Voltage;
			public decimal[] PS_Current;
			public int PS_count;
			public int wWidth;
			public int wHeight;
			public int wLeft;
			public int wTop;
			public int nWindowState;
			public string lastSelectedTestName;

			public MainSettings()
			{
				lastSelectedTestName = "";
				wWidth = 1080;
				wHeight = 591;
				wLeft = 20;
				wTop = 20;
				// PS_count sets the array sizes and the number of supply channels probed. Each
				// channel defaults to 0 V and 0.25 A.
				PS_count = 4;
				PS_Voltage = new decimal[PS_count];
				PS_Current = new decimal[PS_count];
				nWindowState = 0;
				for (int i = 0; i < PS_count; i++)
				{
					PS_Voltage[i] = 0m;
					PS_Current[i] = 0.25m;
				}
			}
		}

		// начало блока кода - общего для разных версий программы - PRO и обычной версии --------------------------------
		// получение объекта проведения измерения по его порядковому индексу
		public ITestInterface GetTest(Int32 index)
		{
			// An out-of-range index returns null. A negative index would throw from the
			// collection.
			if (index >= Tests.Count)
				return null;
			return Tests[index];
		}

		// возвращает число тестов
		public Int32 TestCount
		{
			get { return Tests.Count; }
		}
		// конец блока кода - общего для разных версий программы - PRO и обычной версии ---------------------------------

		public MainForm()
		{
			AppLocale.SetLocale();
			InitializeComponent();
			LoadTheme();
			defaultLookAndFeel1.LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
		}

		private void LoadTheme()
		{
			AppTheme = Themes.Light;
			RegistryKey Key;
			// A missing key or value leaves the light theme.
			Key = Registry.CurrentUser.OpenSubKey("Software\\Dorlabex\\Multitest", true);
			if (Key != null)
			{
				if (Key.GetValue("Theme") != null)
				{
					this.AppTheme = Key.GetValue("Theme").ToString();
				}
				Key.Close();
			}
		}

		private void SaveTheme()
		{
			RegistryKey Key = Registry.CurrentUser.OpenSubKey("Software\\Dorlabex\\Multitest", true);
			if (Key == null)
			{
				Key = Registry.CurrentUser.CreateSubKey("Software\\Dorlabex\\Multitest");
			}
			Key.SetValue("Theme", this.AppTheme);
			Key.Close();
		}

		private void LoadLineThickness()
		{
			RegistryKey Key;
			Key = Registry.CurrentUser.OpenSubKey("Software\\Dorlabex\\Multitest", true);
			if (Key != null)
			{
				if (Key.GetValue("LineThickness") != null)
				{
					// The value is cast directly to int, so the registry entry must be a DWORD.
					this.SeriesWidth = (int) Key.GetValue("LineThickness");
				}
				Key.Close();
			}
		}
		private void SaveLineThickness()
		{
			RegistryKey Key = Registry.CurrentUser.OpenSubKey("Software\\Dorlabex\\Multitest", true);
			if (Key == null)
			{
				Key = Registry.CurrentUser.CreateSubKey("Software\\Dorlabex\\Multitest");
			}
			Key.SetValue("LineThickness", this.SeriesWidth);
			Key.Close();
		}

		private void LookAndFeel_StyleChanged(object sender, EventArgs e)
		{
			// This handler can fire during InitializeComponent, before field initializers are
			// guaranteed to have run.
			if (this.Tests == null) return;
			string SkinName = defaultLookAndFeel1.LookAndFeel.ActiveSkinName;
			// Only the light and dark skins are remembered. Other skins are applied to the tests
			// under the last known theme.
			if (SkinName == Themes.Light || SkinName == Themes.Dark)
			{
				this.AppTheme = SkinName;
			}
			foreach (ITestInterface _Test in this.Tests)
			{
                (_Test as BaseTest).ChangeLookAndFill(this.AppTheme);
			}
		}

		// блок кода - общего для разных версий программы - PRO и обычной версии
		private void MainForm_Load(object sender, EventArgs e)
		{
			//блокируем реакцию на изменение вкладки
			bInitialize = true;
			//регистрируем обработчик для получения сообщений от USB
			Core.UsbNotification.RegisterUsbDeviceNotification(Handle);
			//считываем список подключённых USB-устройств
			listConnectedUSBDevices = Core.UsbNotification.GetUSBDevices();
			UpdateTiles();

			// делаем недоступной выбранную программу измерений
			SelectedTest = null;

			// очищаем вкладки
			tabPane1.Pages.Clear();

			// забиваем значения констант
			R4Const = new DevConst(10, 26e3);

			// подключаем библиотеку
			MiVisa.GetDefaultRM(out VisaManager);
			// обнуляем все подключения (все подключения по сессии)
			R4MSession = BUSession = SK4MSession = PSSession = nCurPSCount = 0;

			// задаём видимость некоторых приборов
			toolPSCount.Visibility = BarItemVisibility.Never;
			toolPS.Visibility = BarItemVisibility.Never;
			toolBU.Visibility = BarItemVisibility.Never;

			// создаём форму настроек
			pFormSetup = new FormSetup();
			// подгружаем в неё информацию о тестах
			pFormSetup.LoadTests(Tests);

			// создаём форму результатов
			pFormResults = new FormResults(this);

			// выставляем настройки по умолчанию
			pSettings = new MainSettings();

			// создаём панель для показа хода прогресса измерений
			pFormProcess = new FormProcess(this);

			pFormBSVCHK = null;

			bDataUpdated = true;

			// признак выхода через кнопку меню
			bFormToolClosed = false;
			bLoop = false;
			bPauseFlag = false;

			// добавляем объекты тестов в TabControl
			// что это значит? значит, у каждого объекта есть представление - по сути - обычная панель,
			// а панели удобно отображать в виде закладок - TabControl
			// Соответственно, заполняем TabControl панелями представления о каждом Тесте!
			foreach (ITestInterface Test in Tests)
			{
				TabNavigationPage page = new TabNavigationPage();
				tabPane1.Pages.Add(page);
				page.Caption = Test.GetCaption();
				page.Tag = Test;
				Test.GetFrame().Parent = page;
				Test.GetFrame().Dock = DockStyle.Fill;
				Test.SetParentForm(this);
			}

			CurrentTest = null;
			// показываем первую вкладку
			if (Tests.Count != 0)
				SelectTest(Tests[0]);

			// при запуске подгружаем последнюю сохранённую модель
			UpdateTestState();
			sCurrentProfile = "";

			// The "last" profile is written on exit, so startup restores the previous session if
			// it exists.
			string sProfile = FormProfiles.GetProfileFullFileName("last");
			if (File.Exists(sProfile))
				OpenProfile(sProfile);

			// The skin is applied after the profile loads, so StyleChanged propagates the theme to
			// every test.
			DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(this.AppTheme);

			LoadLineThickness();

			foreach (BaseTest Test in Tests)
			{
				Test.ChangeChartSeriesWidth(this.SeriesWidth);
			}
			pFormResults.ChangeChartSeriesWidth(this.SeriesWidth);

			toolHelp.Visibility = AppLocale.GetLocale() == "ru-RU" ? BarItemVisibility.Always : BarItemVisibility.Never;

			//разблокируем реакцию на изменение вкладки
			bInitialize = false;
		}

		// оконная процедура: сюда приходят ВСЕ сообщения, адресованные MainForm
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			// проверка сообщения WM_DEVICECHANGE
			if (m.Msg == UsbNotification.WmDevicechange)
			{
				switch ((int) m.WParam)
				{
					case UsbNotification.DbtDeviceremovecomplete:
						// обновляем список USB-устройств и сообщаем тестам об отключённых
						Collection<string> listConnectedUSBDevices_new = UsbNotification.GetUSBDevices();
						// Only devices that disappeared and that a test marks as busy are
						// reported. Any such removal also unchecks both run buttons.
						foreach (ITestInterface curTest in Tests)
						{
							foreach (string usbName in listConnectedUSBDevices)
							{
								if ((curTest as BaseTest).GetDeviceBusyState(usbName) && (!listConnectedUSBDevices_new.Contains(usbName)))
								{
									(curTest as BaseTest).DeviceRemovedFromUSB(usbName);
									if (toolRun.Checked)
									{
										toolRun.Checked = false;
									}
									if (toolRunOne.Checked)
									{
										toolRunOne.Checked = false;
									}
								}
							}
						}
						// Replace the snapshot only after the comparison, because the loop above
						// needs the old list.
						listConnectedUSBDevices = listConnectedUSBDevices_new;
						UpdateTiles();
						break;
					case UsbNotification.DbtDevicearrival:
						// обновляем список USB-устройств
						listConnectedUSBDevices = UsbNotification.GetUSBDevices();
						UpdateTiles();
						break;
				}
			}
		}

		private void UpdateTiles()
		{
			barItemListUSBDevices.Strings.Clear();
			if (listConnectedUSBDevices.Count == 0)
			{
				barItemListUSBDevices.Visibility = BarItemVisibility.Never;
			}
			else
			{
				foreach (string usbName in listConnectedUSBDevices)
				{
					barItemListUSBDevices.Strings.Add(usbName);
				}
				barItemListUSBDevices.Visibility = BarItemVisibility.Always;
			}
		}


		// блок кода - общего для разных версий программы - PRO и обычной версии
		// отображение кратковременных информационных сообщений
		public void ShowNotify(string text, int timeLength, Image image) 
		{
			// Calls that come from the worker thread are marshalled to the UI thread with the
			// main window's BeginInvoke. UI-thread callers touch pFormProcess directly.
			if (Thread.CurrentThread == pRunThread)
				BeginInvoke(pFormProcess.ActivateDelegate, text, timeLength, image);
			else
				pFormProcess.Activate(text, timeLength, image);
		}
		// отображение progressBar'а с обновлением его значения
		public void ShowProgress(string text, double dProcess, Image image) 
		{
			if (Thread.CurrentThread == pRunThread) 
				BeginInvoke(pFormProcess.ShowProgressDelegate, text, dProcess, image);
			else
				pFormProcess.ShowProgress(text, dProcess, image);
		}

		// блок кода - общего для разных версий программы - PRO и обычной версии
		// версия для объекта, опрашивающего интерфейс IMainForm - показывает кратковременные информационные сообщения - по умолчанию - картинка - часики
		public void ShowNotify(string text, int timeLength)
		{
			ShowNotify(text, timeLength, Resources.Wait);
		}
		// версия для объекта, опрашивающего интерфейс IMainForm - отображает progressBar - по умолчанию - картинка - часики
		public void ShowProgress(string text, double dProcess)
		{
			ShowProgress(text, dProcess, Resources.Wait);
		}

		// блок кода - общего для разных версий программы - PRO и обычной версии
		// интерфейс IMainForm (интерфейс, который реализует MainForm) - получение параметров от основной формы
		public double GetParameter(string Name)
		{
			// обновленные границы диапазонов частот
			switch (Name)
			{
				case "R4_MaxFreq":
					return R4Const.MaxFreq;
				case "R4_MinFreq":
					return R4Const.MinFreq;
			}

			// Unknown parameter names return -1.
			return -1;
		}

		// блок кода - общего для разных версий программы - PRO и обычной версии
		// метод, выбирающий требуемую вкладку TabControl по объекту IBaseObject
		private void SelectTest(ITestInterface test)
		{
			// если тест не выбран или выбрать тот же тест - ничего не делаем!
			if (test == SelectedTest)
				return;

			// собственно изменяем вкладку
			if (SelectedTest != null)
			{
				toolRunOne.Checked = false;
				SelectedTest.StopTest();
			}

			SelectedTest = test;
			if ((tabPane1.SelectedPage == null) || ((tabPane1.SelectedPage.Tag as ITestInterface) != test))
				foreach (TabNavigationPage page in tabPane1.Pages)
					if ((page.Tag as ITestInterface) == test)
						tabPane1.SelectedPage = page;
		}

		// если в нашей модели есть хотя бы один прибор, нагружённый на Р4М, то это делаем доступным - иначе -- недоступным
		private void UpdateTestState()
		{
			bool bR4M = false;
			bool bG7M = false;
			bool bSK4M = false;

			// A device button is shown if any loaded test needs that device.
			foreach (ITestInterface test in Tests)
			{
				if (test.Is_R4M_Needed() && !bR4M) bR4M = true;
				if (test.Is_G7M_Needed() && !bG7M) bG7M = true;
				if (test.Is_SK4M_Needed() && !bSK4M) bSK4M = true;
			}

			toolG7M.Visibility = bG7M ? BarItemVisibility.Always : BarItemVisibility.Never;
			toolR4M.Visibility = bR4M ? BarItemVisibility.Always : BarItemVisibility.Never;
			toolSK4M.Visibility = bSK4M ? BarItemVisibility.Always : BarItemVisibility.Never;
		}
		//блокируем/разблокируем основные элементы управления при запуске теста на выполнение
		private void BlockControlsOnRun(bool bEnabled)
		{
			tabPane1.Enabled = bEnabled;
			buttonBSVCHK.Enabled = bEnabled;
		}

		// метод, выполняющийся при проведении измерений
		public void DoWork()
		{
			if (CurrentTest == null)
				return;
			bProcFlag = true;
			bPauseFlag = false;

			try
			{
				// bProcFlag and bPauseFlag are passed by ref, so the test can read a stop or pause
				// request and report back. bLoop is true only for the step-by-step run.
				threadError = CurrentTest.RunTest(R4MSession, SK4MSession, G7MSession, BUSession, ref bProcFlag, bLoop, ref bPauseFlag);
			}
			catch (ThreadAbortException)
			{
				bProcFlag = false;
				bPauseFlag = false;
			}
		}

		// блок кода - общего для разных версий программы - PRO и обычной версии
		// блок кода - запуска проведения измерений
		private void ToolRun_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (TestsUnLoaded())
				return;
			if (toolRun.Checked)
			{
				// после проведения измерений выводим окошко с результатами

				String ErrorString = "";
				String modelString = "N/A";
				bLoop = false;

				// блокируем выбор закладок
				BlockControlsOnRun(false);

				// составной оператор - мы все тесты запускаем заново, так сказать - в цикле!

				// проблема просто в том, что окно результатов создаётся заново при каждом нажатии
				// кнопки запуска, и результаты отображаются некорректно!
				// запилить проверку на новые результаты не получается - ибо необходимо знать - производили
				// ли вообще новые измерения или результаты остаются старыми!

				foreach (TabNavigationPage _page in tabPane1.Pages)
				{
					// выбираем закладку
					tabPane1.SelectedPage = _page;
					// выбранное поле tag - заполняется в том случае, если мы выбрали требуемую закладку
					ITestInterface test = (ITestInterface) _page.Tag;

					// Each tab's instrument needs are applied in order. A required device is
					// connected and one that is not needed is disconnected. The one-second sleep
					// after a fresh connect gives the device time to settle before the test
					// starts.
					if (test.Is_R4M_Needed() && !toolR4M.Checked)
					{
						if (!SetR4MConnection(true))
						{
							XtraMessageBox.Show(LocRM.GetString("strErrR4M"), LocRM.GetString("strErrCaption"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							// запомним сообщение об ошибке
							ErrorString = LocRM.GetString("strErrStatusR4M");
						}
						else
						{
							Thread.Sleep(1000);
						}
					}
					else if (!test.Is_R4M_Needed() && toolR4M.Checked)
					{
						SetR4MConnection(false);
					}

					if (test.Is_SK4M_Needed() && !toolSK4M.Checked) // если данная задача требует подключения СК4М и не подключена...
					{
						if (!SetSK4MConnection(true))
						{
							XtraMessageBox.Show(LocRM.GetString("strErrSK4M"), LocRM.GetString("strErrCaption"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							ErrorString = LocRM.GetString("strErrStatusSK4M");
						}
						else
						{
							Thread.Sleep(1000);
						}
					}
					else if (!test.Is_SK4M_Needed() && toolSK4M.Checked) // а если СК4М не нужен, но подключен
					{
						SetSK4MConnection(false);
					}

					if (test.Is_G7M_Needed() && !toolG7M.Checked)
					{
						if (!SetG7MConnection(true))
						{
							XtraMessageBox.Show(LocRM.GetString("strErrG7"), LocRM.GetString("strErrCaption"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							ErrorString = LocRM.GetString("strErrStatusG7");
						}
						else
						{
							Thread.Sleep(1000);
						}
					}
					else if (!test.Is_G7M_Needed() && toolG7M.Checked) // а если Г7М не нужен, но подключен
					{
						SetG7MConnection(false);
					}

					// если в порядке - проходим дальше
					if ((ErrorString == "") && test.Is_R4M_Needed() && test.GetLicensedOptions() != "")
					{
						int iResult = 0;

						// узнаем список опций - поиск нужно произвести только один раз
						if (modelString == "N/A")
						{
							StringBuilder strModel = new StringBuilder(200);
							// получили список опций
							iResult = Errors.CheckResult(MiVisa.Queryf(R4MSession, ":SYSTem:MCLass:CATalog?\n", "%T", strModel));
							// получили список опений, который потом будем обрабатывать
							modelString = strModel.ToString();
						}

						// если данной опции в списке опций нет - не выполняем тест!
						if ((modelString.IndexOf(test.GetLicensedOptions()) == -1)
							&& (iResult == 0))
						{
							XtraMessageBox.Show(String.Format(LocRM.GetString("strOptionR4MError"), test.GetCaption(),
								TextLib.GetOptionDescription(test.GetLicensedOptions())),
								LocRM.GetString("strErrCaption"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
							ErrorString = LocRM.GetString("strMeasUnable");
						}
					}

					// при первой же ошибке выходим из цикла
					if (!String.IsNullOrEmpty(ErrorString))
						break;

					toolStatus.Caption = LocRM.GetString("strMeasuring") + test.GetCaption();

					CurrentTest = test;

					SelectTest(test);

					threadError = "";
					pRunThread = new Thread(DoWork);
					AppLocale.SetProcessLocale(ref pRunThread);
					pRunThread.Start();

					// а нам нужно убедиться, что по крайней мере функция DoWork() начала выполняться, так как далее мы анализируем
					// результат выполнения
					Thread.Sleep(100);
					// Poll until the worker leaves Running or WaitSleepJoin, pumping messages so
					// the UI stays live. The 100 ms sleep before the loop gives DoWork time to
					// start, because an unstarted thread reports Unstarted and the loop would exit
					// at once.
					do
					{
						Application.DoEvents();
						Thread.Sleep(100);
					} while ((pRunThread.ThreadState == ThreadState.Running) || (pRunThread.ThreadState == ThreadState.WaitSleepJoin));

					// если есть ошибки - выводим сообщение и заканчиваем работу
					// A test clears bProcFlag when it finishes, so a user stop is told by toolRun
					// having been unchecked.
					if (!String.IsNullOrEmpty(threadError) || !toolRun.Checked)
					{
						ShowProgress(LocRM.GetString("strErrorrrr"), 1);
						if (!toolRun.Checked)
						{
							XtraMessageBox.Show(this, LocRM.GetString("strMeasUserCorrupt"), LocRM.GetString("strAttrntion"),
								MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						XtraMessageBox.Show(this, LocRM.GetString("strMeasCorruptError") + threadError, LocRM.GetString("strAttrntion"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);

						// Clear the status and error queues of every open instrument after a
						// failed test, so stale errors are not read by the next query.
						if (R4MSession != 0)
							MiVisa.Printf(R4MSession, "*CLS\n");
						if (SK4MSession != 0)
							MiVisa.Printf(SK4MSession, "*CLS\n");
						if (G7MSession != 0)
							MiVisa.Printf(G7MSession, "*CLS\n");

						ErrorString = LocRM.GetString("strTestError") + test.GetCaption() + @"""";
						break;
					}

					bDataUpdated = true;
				}

				// разблокируем всё!
				BlockControlsOnRun(true);
				toolRun.Checked = false;

				// если есть сообщение об ошибке - показываем его!
				if (String.IsNullOrEmpty(ErrorString))
				{
					toolStatus.Caption = LocRM.GetString("strMeasSucc");
					ShowResults();
				}
				else
				{
					toolStatus.Caption = ErrorString;
				}
			}
			else
			{
				// Stopping a full run aborts the worker thread. DoWork catches
				// ThreadAbortException and clears bProcFlag and bPauseFlag; the loop in the other
				// branch sees toolRun unchecked and reports a user stop rather than a failure.
				pRunThread.Abort();
				CurrentTest.StopTest();
				// Join after StopTest so no instrument commands below interleave with a
				// still-running test thread.
				pRunThread.Join();

				if (toolR4M.Checked)
				{
					Errors.CheckResult(MiVisa.Printf(R4MSession, ":ABORt\n"));
					StringBuilder str = new StringBuilder(100);
					Errors.CheckResult(MiVisa.Queryf(R4MSession, ":SYSTem:ERRor?\n", "%T", str));
				}

				if (toolG7M.Checked)
				{
					Errors.CheckResult(MiVisa.Printf(G7MSession, ":ABORt\n"));
					Errors.CheckResult(MiVisa.Printf(G7MSession, ":OUTPut:STATe OFF\n"));
					Errors.CheckResult(MiVisa.Printf(G7MSession, ":INITiate:CONTinuous ON\n"));
				}

				// разблокируем всё!
				BlockControlsOnRun(true);
				if ((R4MSession != 0) || (G7MSession != 0) || (SK4MSession != 0))
				{
					toolStatus.Caption = LocRM.GetString("strMeasUserCorrupt");
				}
			}
		}

		// блок кода - общего для разных версий программы - PRO и обычной версии
		// метод, обеспечивающий соединение или разрыв соединения с R4M
		private bool SetR4MConnection(bool bConnection)
		{
			// если поставили галку и подключения к R4M нет в принципе!
			if (bConnection && (R4MSession == 0))
			{
				ShowNotify(LocRM.GetString("strR4MConnection"), 3000);
				Application.DoEvents();

				StringBuilder strID = new StringBuilder(1000);

				if (Errors.CheckResult(MiVisa.Open(VisaManager,
					"TCPIP::" + pSettings.Address_R4M + "::8888::SOCKET::VNA", 1, 5000, out R4MSession)) == 0)
				{
					// выставляем таймаут = 10 с (так как сброс занимает ~ 4 с)
					Errors.CheckResult(MiVisa.SetAttribute(R4MSession, MiVisa.VI_ATTR_TMO_VALUE, 10000));
					toolR4M.Checked = true;
					// выполняем сброс
					Errors.CheckResult(MiVisa.Printf(R4MSession, ":SYSTem:PRESet\n"));
					
					//узнаём минимальную и максимальную частоты
					Errors.CheckResult(MiVisa.Queryf(R4MSession, ":SENSe:FREQuency:STARt? MINimum\n", "%T", strID));
					double dTemp;
					// If the reply does not parse, the previous limit is kept. The defaults are 10
					// to 26000.
					if (double.TryParse(strID.ToString(), out dTemp))
					{
						// The instrument reports frequency in Hz and R4Const stores MHz. For
						// example, 1.0E7 Hz becomes 10 MHz, matching the default R4Const(10,
						// 26e3).
						this.R4Const.MinFreq = dTemp * 1E-6;
					}
					Errors.CheckResult(MiVisa.Queryf(R4MSession, ":SENSe:FREQuency:STOP? MAXimum\n", "%T", strID));
					if (double.TryParse(strID.ToString(), out dTemp))
					{
						this.R4Const.MaxFreq = dTemp * 1E-6;
					}

					// Read the error queue so errors from preset or the queries do not linger into
					// later commands.
					Errors.CheckResult(MiVisa.Queryf(R4MSession, ":SYSTem:ERRor?\n", "%T", strID));

					toolStatus.Caption = LocRM.GetString("strR4MSucc");
				}
				else
				{
					toolR4M.Checked = false;
				}
			}
			// ну или если
			else if (!bConnection && (R4MSession != 0))
			{
				MiVisa.Close(R4MSession);
				R4MSession = 0;
				toolR4M.Checked = false;
			}

			// Tests learn the new R4M state on both connect and disconnect, including a failed
			// connect, which leaves it unchecked.
			foreach (ITestInterface test in Tests)
			{
				if (test.Is_R4M_Needed()) test.SetR4MConnected(toolR4M.Checked);
			}

			return toolR4M.Checked;
		}

		private Boolean TestsUnLoaded()
		{
			if (Tests.Count == 0)
			{
				XtraMessageBox.Show(LocRM.GetString("strTestsUnloaded"), LocRM.GetString("strAttrntion"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				toolRunOne.Checked = false;
				return true;
			}
			return false;
		}

		private void UpdateTests()
		{
			bool IsNeedChangeTabPage = false;
			// добавляем новые тесты, если их не было до этого
			for (int i = 0; i < Tests.Count; i++)
			{
				(Tests[i] as BaseTest).ChangeChartSeriesWidth(this.SeriesWidth);
				bool FoundTab = true;
				foreach (TabNavigationPage page in tabPane1.Pages)
				{
					if (FoundTab)
						if (Tests[i] == page.Tag as ITestInterface)
							FoundTab = false;
				}
				if (FoundTab)
				{
					TabNavigationPage page = new TabNavigationPage();
					tabPane1.Pages.Add(page);
					page.Caption = Tests[i].GetCaption();
					Tests[i].GetFrame().Parent = page;
					Tests[i].GetFrame().Dock = DockStyle.Fill;
					Tests[i].SetParentForm(this);
					page.Tag = Tests[i];
					(Tests[i] as BaseTest).ChangeLookAndFill(this.AppTheme);
					IsNeedChangeTabPage = true;
				}
			}
			// удаляем, если таковые имеются
			for (int i = 0; i < tabPane1.Pages.Count; i++)
			{
				bool FoundTest = true;
				for (int j = 0; j < Tests.Count && FoundTest; j++)
				{
					if (Tests[j] == tabPane1.Pages[i].Tag)
						FoundTest = false;
				}
				if (FoundTest)
				{
					tabPane1.Pages[i].Tag = null;
					tabPane1.Pages.Remove(tabPane1.Pages[i]);
					IsNeedChangeTabPage = true;
					i--;
				}
			}
			// если изменились вкладки...
			if (IsNeedChangeTabPage)
			{
				CurrentTest = null;
				// показываем первую вкладку
				if (Tests.Count != 0)
					SelectTest(Tests[0]);

				UpdateTestState();
			}
		}

		// сохранение профиля пользователя - сохранение имени модели, варианта компановки
		public void SaveProfile(string fileName, Boolean saveResults)
		{
			//если сохраняем профиль, а не результаты измерений...
			if(!saveResults)
			{
				// An empty path from the folder check means the profiles folder is unavailable, so
				// saving is abandoned without a message.
				if (FormProfiles.CheckAndCreateProfilesFolder() == "")
				{
					return;
				}
				fileName = FormProfiles.GetProfileFullFileName(fileName);
			}
			try
			{
				//создаём файл для сохранения...
				using (FileStream stream = new FileStream(fileName, FileMode.Create))
				{
					XmlSerializerNamespaces n = new XmlSerializerNamespaces();
					n.Add("", "");

					XmlWriterSettings settings = new XmlWriterSettings() 
					{ 
						Indent = true, 
						IndentChars = "\t",
						OmitXmlDeclaration = true,
						NewLineOnAttributes = true
					};
					using (XmlWriter writer = XmlWriter.Create(stream, settings))
					{
						writer.WriteComment("Multitest profile file. Created " + DateTime.Now.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString());
						writer.WriteStartElement("Tests");
						// Profile files write MainSettings first, then Profile. Results files skip
						// MainSettings and append Test elements with data. OpenProfile expects
						// this layout.
						if (!saveResults)
						{
							pSettings.nWindowState = (int)WindowState;
							// Geometry is captured only in the Normal state, so a maximized window
							// does not overwrite the restore bounds.
							if (WindowState == FormWindowState.Normal)
							{
								pSettings.wLeft = Left;
								pSettings.wTop = Top;
								pSettings.wWidth = Width;
								pSettings.wHeight = Height;
							}
							if (SelectedTest != null) 
								pSettings.lastSelectedTestName = SelectedTest.GetName();

							XmlSerializer serializer = new XmlSerializer(typeof(MainSettings));
							serializer.Serialize(writer, pSettings, n);
						}

						writer.WriteStartElement("Profile");

						foreach (ITestInterface test in Tests)
						{
							writer.WriteStartElement(test.GetName());
							test.Serialize(writer);
							writer.WriteEndElement();
						}

						writer.WriteEndElement();

						if (saveResults)
						{
							foreach (ITestInterface test in Tests)
							{
								if (test.GetTestData() != null)
								{
									writer.WriteStartElement("Test");
									writer.WriteStartAttribute("Name");
									writer.WriteValue(test.GetName());
									writer.WriteEndAttribute();
									test.GetTestData().Serialize(writer);
									// Writing results marks each saved test as Saved.
									test.TestStatus = CTestProperties.TestStatus.Saved;
									writer.WriteEndElement();
								}
							}
						}

						writer.WriteEndElement();
					}
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, LocRM.GetString("strProfileSave"));
			}
		}

		// открытие профиля пользователя - с последующим применением настроек
		public bool OpenProfile(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				//Читаем XML-файл профиля...
				try
				{
					doc.Load(stream);
				}
				catch
				{
					XtraMessageBox.Show(LocRM.GetString("strProfileReadingError"));
					Visible = true;
					return false;
				}

				 
				// Only .mpr profiles carry MainSettings. Results files hold only Profile and Test
				// data, so pSettings is left unchanged for them.
				if(Path.GetExtension(fileName) == ".mpr")
				{
					//Считываем основные настройки объекта MainSettings...
					XmlNode settingsNode = doc.SelectSingleNode("Tests/MainSettings");
					
					if (settingsNode == null)
					{
						XtraMessageBox.Show(LocRM.GetString("strProfileIncorrect"));
						Visible = true;
						return false;
					}

					string settingsString = settingsNode.InnerXml;
					// The node's inner XML is rewrapped in a MainSettings root so XmlSerializer
					// can read it as a standalone document.
					MemoryStream streamSettings = new MemoryStream(Encoding.Default.GetBytes(
						"<MainSettings>" + settingsString + "</MainSettings>")
						);
					XmlSerializer deserializer = new XmlSerializer(typeof(MainSettings));
					try
					{
						this.pSettings = (MainSettings)deserializer.Deserialize(streamSettings);
					}
					catch
					{
						streamSettings.Close();
						XtraMessageBox.Show(LocRM.GetString("strProfileIncorrect"));
						Visible = true;
						return false;
					}
					streamSettings.Close();
				}

				//Считываем настройки всех тестов (Сommonly Profile Settings)
				XmlNode profileNode = doc.SelectSingleNode("Tests/Profile");
				if (profileNode == null)
				{
					XtraMessageBox.Show(LocRM.GetString("strProfileIncorrect"));
					Visible = true;
					return false;
				}

				foreach (ITestInterface test in Tests)
				{
					string testName = test.GetName();
					XmlNode testNode = profileNode.SelectSingleNode(testName);
					if (testNode != null)
					{
						test.Deserialize(testNode);
						// Measured data is loaded only for tests whose settings were found in the
						// profile.
						testNode = doc.SelectSingleNode("Tests/Test[@Name='" + testName + "']");
						if (testNode != null)
						{
							test.LoadData(testNode);
						}
					}
				}

	            UpdateTestState();

				//Делаем открытой вкладку, которая была открыта при сохранении профиля
				if (pSettings.lastSelectedTestName != "")
				{
					foreach (TabNavigationPage page in tabPane1.Pages)
					{
						if ((page.Tag as ITestInterface).GetName() == pSettings.lastSelectedTestName)
						{
							tabPane1.SelectedPage = page;
							SelectTest(page.Tag as ITestInterface);
							// The window geometry is restored only when the saved tab is found.
							// Negative positions clamp to 0, and sizes are not allowed below
							// MinimumSize. A saved minimized state opens as Normal.
							Left = pSettings.wLeft > 0 ? pSettings.wLeft : 0;
							Top = pSettings.wTop > 0 ? pSettings.wTop : 0;
							Width = pSettings.wWidth > MinimumSize.Width ? pSettings.wWidth : MinimumSize.Width;
							Height = pSettings.wHeight > MinimumSize.Height ? pSettings.wHeight : MinimumSize.Height;
							// Cast back through int because the state was stored as int.
							WindowState = (FormWindowState)(pSettings.nWindowState != (int)FormWindowState.Minimized ? pSettings.nWindowState : (int)FormWindowState.Normal);
							break;
						}
					}
				}
				toolStatus.Caption = LocRM.GetString("strStartStatus");
			}

			//Рещаем проблему с зерозом в объекте TabPage
			Width--;
			Visible = true;
			Width++;
			return true;
		}

		// метод, обеспечивающий соединение или разрыв соединения с модулем коммутации (модулем управления) 
		// (плата с 3 B5-48 на борту)
		private bool SetBUConnection(bool bConnection)
		{
			// если поставили галку и подключения к модулю управления нет в принципе!
			if (bConnection && (BUSession == 0))
			{
				ShowNotify(LocRM.GetString("strCUconnection"), 1000);

				StringBuilder strID = new StringBuilder(1000);
				if (Errors.CheckResult(MiVisa.Open(VisaManager,
					"TCPIP::" + pSettings.Address_BU + "::8888::SOCKET::TRM", 1, 3000, out BUSession)) == 0)
				{
					toolBU.Checked = true;
					Errors.CheckResult(MiVisa.Queryf(BUSession, "*IDN?\n", "%T", strID));
					toolStatus.Caption = LocRM.GetString("strCUSucc");
				}
				else
				{
					toolBU.Checked = false;
				}
			}
			// ну или если
			else if (!bConnection && (BUSession != 0))
			{
				MiVisa.Close(BUSession);
				BUSession = 0;
				toolBU.Checked = false;
			}

			if (pFormBSVCHK != null)
			{
				pFormBSVCHK.SetBU(BUSession);
			}

			return toolBU.Checked;
		}

		// метод, показывающий результаты проверки 
		private void ShowResults()
		{
			if (bDataUpdated)
			{
				pFormResults.UpdateList();
				bDataUpdated = false;
			}

			// показываем модально!
			pFormResults.ShowDialog();
		}

		// метод, обеспечивающий соединение или разрыв соединения с СК4М
		private bool SetSK4MConnection(bool bConnection)
		{
			// если поставили галку и подключения к СК4М нет в принципе!
			if (bConnection && (SK4MSession == 0))
			{
				ShowNotify(LocRM.GetString("strSK4MConnection"), 3000);
				Application.DoEvents();

				if (Errors.CheckResult(MiVisa.Open(VisaManager,
					"TCPIP::" + pSettings.Address_X5M + "::8888::SOCKET::SA", 1, 5000, out SK4MSession)) == 0)
				{
					toolSK4M.Checked = true;
					// выполняем сброс
					Errors.CheckResult(MiVisa.Printf(SK4MSession, ":SYSTem:PRESet\n"));
					toolStatus.Caption = LocRM.GetString("strSK4MSucc");
				}
				else
				{
					toolSK4M.Checked = false;
				}
			}
			// ну или если
			else if (!bConnection && (SK4MSession != 0))
			{
				MiVisa.Close(SK4MSession);
				SK4MSession = 0;
				toolSK4M.Checked = false;
			}

			return toolSK4M.Checked;
		}

		// метод, обеспечивающий соединение или разрыв соединения с Г7М
		private bool SetG7MConnection(bool bConnection)
		{
			// если поставили галку и подключения к Г7М нет в принципе!
			if (bConnection && (G7MSession == 0))
			{
				ShowNotify(LocRM.GetString("strG7Connection"), 2000);

				StringBuilder strID = new StringBuilder(1000);
				if (Errors.CheckResult(MiVisa.Open(VisaManager,
					"TCPIP::" + pSettings.Address_G7M + "::8888::SOCKET::GEN", 1, 5000, out G7MSession)) == 0)
				{
					toolG7M.Checked = true;
					Errors.CheckResult(MiVisa.Queryf(G7MSession, "*IDN?\n", "%T", strID));
					toolStatus.Caption = LocRM.GetString("strG7Succ");
				}
				else
				{
					toolG7M.Checked = false;
				}
			}
			// ну или если
			else if (!bConnection && (G7MSession != 0))
			{
				MiVisa.Close(G7MSession);
				G7MSession = 0;
				toolG7M.Checked = false;
			}

			return toolG7M.Checked;
		}

		private bool SetPSConnection(bool bConnection)
		{
			// если поставили галку и подключения к ИВЭП нет в принципе!
			if (bConnection && (PSSession == 0))
			{
				ShowNotify(LocRM.GetString("strPSConnection"), 1000);
				Application.DoEvents();

				StringBuilder strID = new StringBuilder(1000);
				if (Errors.CheckResult(MiVisa.Open(VisaManager,
					"TCPIP::" + pSettings.Address_PS + "::inst0::INSTR", 1, 5000, out PSSession)) == 0)
				{
					toolPS.Checked = true;
					Errors.CheckResult(MiVisa.Queryf(PSSession, "*IDN?\n", "%T", strID));

					// показываем идентификатор прибора в подсказке
					toolPSCount.SuperTip.Items.Clear();
					toolPSCount.SuperTip.Items.Add(strID.ToString());
					
					// пытаемся обнаружит максимальное число блоков (если прибор - в устаревшем режиме)
					// поэтому используем pSettings.PS_count
					int i = 0;

					// Probe channels 1..PS_count. The first channel whose echo is not "0n" (for
					// example "01" for channel 1) ends the scan, so nCurPSCount is the number of
					// consecutive channels that answered.
					for (; i < pSettings.PS_count; i++)
					{
						Errors.CheckResult(MiVisa.Printf(PSSession, "INST:SEL %d\n", (i + 1)));
						Errors.CheckResult(MiVisa.Queryf(PSSession, "INST:SEL?\n", "%T", strID));
						if (strID.ToString() != String.Format("0{0}", (i + 1)))
							break;

						Errors.CheckResult(MiVisa.Printf(PSSession, "SYST:SET 2\n"));
					}
					nCurPSCount = i;
				}
				else
				{
					toolPS.Checked = false;
				}
			}
			// ну или если
			else if (!bConnection && (PSSession != 0))
			{
				// Turn all outputs off before closing the session.
				Errors.CheckResult(MiVisa.Printf(PSSession, "GLOB:OUTP:STAT 0\n"));
				MiVisa.Close(PSSession);
				PSSession = nCurPSCount = 0;
				toolPS.Checked = false;
				toolPSCount.SuperTip.Items.Clear();
				toolPSCount.SuperTip.Items.Add(Resources.Hint_PS_na);
			}

			toolPSCount.Caption = LocRM.GetString("strPSCount") + nCurPSCount.ToString();

			return toolPS.Checked;
		}

		// метод, устанавливающий ток и напряжение на конкретной нагрузке ИВЭПа
		public void SetPowSup(int n, double v, double i)
		{
			// n is 1-based and must not exceed the detected channel count. Nothing is sent when no
			// supply is connected.
			if ((PSSession == 0) || (n > nCurPSCount))
				return;

			Errors.CheckResult(MiVisa.Printf(PSSession, "INST:SEL %d", n));
			Errors.CheckResult(MiVisa.Printf(PSSession, ":VOLT %lf", v));
			Errors.CheckResult(MiVisa.Printf(PSSession, ":CURR %lf", i));
		}

		// наступил момент перехватываем сообщение и показываем форму списка модели
		// блок кода - кнопки открытия последнего сохранённого профиля
		private void ToolOpen_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (TestsUnLoaded())
				return;
			using (FormProfiles ShowFormProfiles = new FormProfiles())
			{
				ShowFormProfiles.OpenProfileEvent += OpenProfile;
				ShowFormProfiles.ShowDialog();
			}
		}

		// блок кода - кнопки сохранения профиля
		private void ToolSave_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (TestsUnLoaded())
				return;
			using (FormSaveProfiles ShowFormSaveProfiles = new FormSaveProfiles())
			{
				ShowFormSaveProfiles.ProfileName = sCurrentProfile;
				ShowFormSaveProfiles.SaveAsProfileEvent += SaveAsProfile;
				if (ShowFormSaveProfiles.ShowDialog() == DialogResult.OK)
				{
					SaveProfile(ShowFormSaveProfiles.ProfileName, false);
					sCurrentProfile = ShowFormSaveProfiles.ProfileName;
				}
			}
		}

		public bool SaveAsProfile(string fileName)
		{
			SaveProfile(fileName, false);
			return true;
		}

		// кнопка подключения / отключения от R4M
		private void ToolR4M_ItemClick(object sender, ItemClickEventArgs e)
		{
			SetR4MConnection(toolR4M.Checked);
		}

		// кнопка подключения / отключения от модуля управления - модуля с 3 B5-48 на борту
		private void ToolBU_ItemClick(object sender, ItemClickEventArgs e)
		{
			SetBUConnection(toolBU.Checked);
		}

		// кнопка отображения формы настроек
		private void ToolSetup_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (pFormSetup == null)
				return;

			pFormSetup.SeriesWidth = this.SeriesWidth;
			pFormSetup.Update(pSettings);
			if (pFormSetup.ShowDialog(this) == DialogResult.OK)
			{
				pFormSetup.Apply(ref pSettings);
				this.SeriesWidth = pFormSetup.SeriesWidth;
				pFormSetup.UpdateTests(Tests);
				UpdateTests();
				pFormResults.ChangeChartSeriesWidth(this.SeriesWidth);
			}
		}

		// кнопка отоображения результатов
		private void ToolResults_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (TestsUnLoaded())
				return;
			ShowResults();
		}

		// кнопа отображения формы-доски почёта - информационной формы
		private void ToolAbout_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (FormAbout ShowFormAbout = new FormAbout())
			{
				ShowFormAbout.ShowDialog(this);
			}
		}

		// кнопка выхода из программы
		private void ToolExit_ItemClick(object sender, ItemClickEventArgs e)
		{
			bFormToolClosed = true;
			SaveProfile("last", false);
			SaveTheme();
			SaveLineThickness();
			Application.Exit();
		}

		// подключение / отключение Г7М
		private void ToolG7M_ItemClick(object sender, ItemClickEventArgs e)
		{
			SetG7MConnection(toolG7M.Checked);
		}

		// подключение / отключение CK4M
		private void ToolSK4M_ItemClick(object sender, ItemClickEventArgs e)
		{
			SetSK4MConnection(toolSK4M.Checked);
		}

		// подключение / отключение ИВЭП
		private void ToolPS_ItemClick(object sender, ItemClickEventArgs e)
		{
			SetPSConnection(toolPS.Checked);
		}

		private void ButtonBSVCHK_ItemClick(object sender, ItemClickEventArgs e)
		{
			if ((pFormBSVCHK != null) && pFormBSVCHK.Visible)
			{
				pFormBSVCHK.Focus();
				return;
			}

			if (SelectedTest == null)
				return;

			pFormBSVCHK = new FormMapBSVCHK();
			pFormBSVCHK.SetBU(BUSession);
			pFormBSVCHK.SetMap(SelectedTest.GetBSVCHK(), SelectedTest.GetCaption());
			pFormBSVCHK.Show(this);
		}

		//запуск пошагового проведения измерений
		private void ToolRunOne_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			// защита от дурака:
			// Кнопка выполняется если нет блокировок от предусловий выполнения
			if ((SelectedTest as BaseTest).CurrentWork != "")
				return;


			// меняем иконку кнопки
			// если не заходить в этот оператор, галочку не ставим!
			if ((pFormSetup == null) || !pFormSetup.Licensed)
			{
				toolRunOne.Checked = false;
				toolRunOne.ImageOptions.Image = Multitest.Properties.Resources.play_32x32;
				return;
			}

			// если проведение измерения запускается -- блокируем все кнопки, кроме "стоп" и "пошагового"
			foreach (BarItem item in bar1.Manager.Items)
			{
				if (!item.Equals(toolRunOne) && !item.Equals(toolStop))
				{
					item.Enabled = false;
				}
			}
			toolRunOne.ImageOptions.Image = toolRunOne.Checked ? Multitest.Properties.Resources.pause_32x32 : Multitest.Properties.Resources.play_32x32;
		}

		private void BarItemListUSBDevices_ListItemClick(object sender, ListItemClickEventArgs e)
		{
			if (e.Index < 0)
				return;
			// Clicking a listed USB device copies its name and shows a short alert.
			Clipboard.SetDataObject(new DataObject(barItemListUSBDevices.Strings[e.Index]));
			AlertInfo info = new AlertInfo(LocRM.GetString("strCopy"), barItemListUSBDevices.Strings[e.Index]);
			info.Image = Multitest.Properties.Resources.List;
			alertControl1.Show(this, info);
			return;
		}

		// кнопка останова проведения измерений
		private void ToolStop_ItemClick(object sender, ItemClickEventArgs e)
		{
			StopTests();
		}

		private void StopTests()
		{
			bLoop = false;
			if (SelectedTest != null)
			{
				SelectedTest.StopTest();
			}
			if (pRunThread != null)
			{
				// Spin until the worker exits after StopTest. This relies on the test honouring
				// StopTest, because there is no timeout.
				while (pRunThread.IsAlive)
				{
					Application.DoEvents();
				}
			}
			bProcFlag = false;
			toolRunOne.Checked = false;
			// меняем иконку кнопки
			// если проведение измерения остановлено - разблокируем все кнопки
			foreach (BarItem item in bar1.Manager.Items)
			{
				if (!item.Equals(toolRunOne) && !item.Equals(toolStop))
				{
					item.Enabled = true;
				}
			}
		}

		private void ToolHelp_ItemClick(object sender, ItemClickEventArgs e)
		{
			Help.ShowHelp(this, "Help\\Multitest.chm");
		}

		private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Help.ShowHelp(this, "Help\\Multitest.chm", HelpNavigator.TopicId, "4");
		}

		//блокируем меню, когда запускается полное проведение измерений
		private void ToolRun_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			foreach (BarItem item in bar1.Manager.Items)
			{
				// During a full run every item except toolRun is disabled, so pressing toolRun
				// again is the way to stop.
				if (!item.Equals(toolRun))
				{
					item.Enabled = !toolRun.Checked;
				}
			}
		}

		private void TabPane1_SelectedPageChanging(object sender, SelectedPageChangingEventArgs e)
		{
			// Block tab switching while a measurement is in progress. DoWork sets bProcFlag for
			// the whole run.
			e.Cancel = this.bProcFlag;
		}

		private void TabPane1_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
		{
			// bInitialize suppresses this during MainForm_Load, where tabs are added and selected
			// programmatically.
			if (e.Page != null && !this.bInitialize)
			{
				StopTests();
				SelectTest(((TabNavigationPage)e.Page).Tag as ITestInterface);
				if (this.SelectedTest != null)
				{
					if ((pFormBSVCHK != null) && pFormBSVCHK.Visible)
					{
						pFormBSVCHK.SetMap(this.SelectedTest.GetBSVCHK(), this.SelectedTest.GetCaption());
					}
				}
			}
		}

		//обработка события закрытия программы
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// With a run active, confirming with OK cancels the close. The user must stop first.
			if (toolRun.Checked || toolRunOne.Checked)
			{
				if (XtraMessageBox.Show(LocRM.GetString("strCloseProgStop"), LocRM.GetString("strCloseProgCapt"), MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
				{
					e.Cancel = true;
					return;
				}
			}
			// сохраняем только если нормальный выход!
			if (!bFormToolClosed)
			{
				SaveProfile("last", false);
				SaveTheme();
				SaveLineThickness();
			}

			// Stop the worker before closing instrument sessions, so no test keeps using a closed
			// session.
			StopTests();
			SetR4MConnection(false);
			SetSK4MConnection(false);
			SetG7MConnection(false);
			SetPSConnection(false);
			StopPLDDevices();
		}

		//если какие-то тесты работают с PLD остановить их работу с PLD
		//Например, если запущен R4Power PLD в бесконечное измерение и
		//его надо остановить, иначе на следующие измерения и запуск R4F не
		//разрешается, так-как пока не выключится R4Power, отключить R4Power
		//нельзя (или Power не считывается с измерителя) неясно...
		private void StopPLDDevices()
		{
			foreach (ITestInterface Test in Tests)
			{
				if (!Test.Is_R4M_Needed() && !Test.Is_G7M_Needed() && !Test.Is_SK4M_Needed())
				{
					Test.SetR4MConnected(false);
				}
			}

		}
		
		//пошаговое проведение измерения
		private void ToolRunOne_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (TestsUnLoaded())
				return;

			if (!pFormSetup.Licensed)
			{
				XtraMessageBox.Show(this.Owner, LocRM.GetString("strNeedReg"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (toolRunOne.Checked)
			{
				// сбрасываем глобальные переменные
				if (!bPauseFlag && !bProcFlag)
				{
					CurrentTest = SelectedTest;
					string sPreRequest = (SelectedTest as BaseTest).CurrentWork;
					if (sPreRequest != "")
					{
						XtraMessageBox.Show(sPreRequest, CurrentTest.GetCaption());
						toolRunOne.Checked = false;
						return;
					}
					bLoop = true;
					threadError = "";
					pFormSetup.UseSoftware();
					pRunThread = new Thread(DoWork);
					AppLocale.SetProcessLocale(ref pRunThread);
					pRunThread.Start();

					// а нам нужно убедиться, что по крайней мере функция DoWork() начала выполняться, так как далее мы анализируем
					// результат выполнения - bProcFlag - введённый flag
					Thread.Sleep(100);
					// Busy-wait with DoEvents until the worker ends. This keeps the UI responsive,
					// but the handler does not return until the run finishes.
					while (pRunThread.IsAlive)
					{
						Application.DoEvents();
					}

					// меняем иконку кнопки
					// если не заходить в этот оператор, галочку не ставим!
					toolRunOne.Checked = false;

					// если проведение измерения остановлено - разблокируем все кнопки
					bPauseFlag = false;
					if (bar1.Manager != null)
					{
						foreach (BarItem item in bar1.Manager.Items)
						{
							if (!item.Equals(toolRunOne) && !item.Equals(toolStop))
							{
								item.Enabled = true;
							}
						}
					}

					// если есть ошибки - выводим сообщение и заканчиваем работу...
					if (!String.IsNullOrEmpty(threadError))
					{
						XtraMessageBox.Show(this, LocRM.GetString("strMeasCorruptError") + threadError, LocRM.GetString("strAttrntion"),
													 MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				bPauseFlag = false;
			}
			else
			{
				// Unchecking the button while running pauses the test through the shared ref flag
				// rather than stopping it.
				bPauseFlag = true;
			}
		}
	}
}
