using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Multitest.Tests
{
    /// <summary>
    /// Runs Multitest's forms on an STA thread in a private working folder (its Plugins/ holds
    /// TestPLDMonitoring.dll; one test adds TestPLDGain.dll) with a private %APPDATA%, and answers the dialogs the program opens.
    /// The registry values the program writes are put back when the tests end.
    /// </summary>
    static class Ui
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "Multitest.Tests");
        public static readonly string Profiles = Path.Combine(Root, "config", "Micran", "Multitest", "profiles");
        public static readonly string Config = Path.Combine(Root, "config", "Dorlabex", "Multitest", "config.xml");
        const string Key = "Software\\Dorlabex\\Multitest";
        static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> handlers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        static readonly HashSet<Form> seen = new HashSet<Form>();
        static Control marshal;

        static Ui()
        {
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Path.Combine(Root, "work", "Plugins"));
            File.Copy(Path.Combine(repo, "010_Multitest/bin/Debug/net48/TestPLDMonitoring.dll"), Path.Combine(Root, "work/Plugins/TestPLDMonitoring.dll"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Directory.SetCurrentDirectory(Path.Combine(Root, "work"));
            RegistryKey key = Registry.CurrentUser.CreateSubKey(Key);
            var saved = new[] { "Theme", "LineThickness", "Locale" }.ToDictionary(n => n, n => key.GetValue(n));
            key.Close();
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Key))
                    foreach (var v in saved)
                        if (v.Value == null) k.DeleteValue(v.Key, false); else k.SetValue(v.Key, v.Value);
            };
        }

        /// <summary>Runs body on a new STA thread that pumps messages; rethrows what it throws, fails if it hangs.</summary>
        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                timer.Dispose();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2))) error = new TimeoutException("a dialog was left open");
            handlers.Clear();
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>The next shown form that matches gets act (the first such handler registered).</summary>
        public static void On(Func<Form, bool> match, Action<Form> act)
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
        }

        public static void On<T>(Action<T> act) where T : Form => On(f => f is T, f => act((T)f));

        /// <summary>Answers the next message box with the given button; text gets what it says.</summary>
        public static void OnMessage(DialogResult answer, Action<string> text = null)
        {
            On(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text?.Invoke((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = answer;
            });
        }

        /// <summary>Answers the next file dialog with a file name and a filter (1-based), as a user would.</summary>
        public static void OnFile(string path, int filter = 1)
        {
            On(f => f.GetType().Name == "DialogForm", f =>
            {
                List<ComboBox> boxes = All(f).OfType<ComboBox>().ToList();
                if (boxes[0].Items.Count > 0) boxes[0].SelectedIndex = filter - 1;
                // The user goes to the folder (Mono's dialog starts in the last folder it saw, which may be gone).
                Control view = All(f).First(c => c.GetType().Name == "MWFFileView");
                view.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .First(m => m.Name == "ChangeDirectory" && m.GetParameters().Length == 3).Invoke(view, new object[] { null, Path.GetDirectoryName(path), null });
                boxes[1].Text = Path.GetFileName(path);
                All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        static void Answer()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                int i = handlers.FindIndex(h => h.Key(f));
                if (!f.Visible || seen.Contains(f) || i < 0) continue;
                seen.Add(f);
                Action<Form> act = handlers[i].Value;
                handlers.RemoveAt(i);
                // Outside the tick, so dialogs that act opens are answered too (a timer does not re-enter its tick).
                marshal.BeginInvoke(new Action(() => { act(f); seen.Remove(f); }));
            }
        }

        /// <summary>Pumps messages until cond holds; fails after the timeout.</summary>
        public static void Until(Func<bool> cond, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The tool-strip item of a bar item (found by caption) in a form.</summary>
        public static ToolStripItem Item(Control form, string caption)
        {
            return All(form).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == caption);
        }

        /// <summary>Text of the main window's status item (toolStatus).</summary>
        public static string Status(Control main)
        {
            return All(main).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).OfType<ToolStripStatusLabel>().First().Text;
        }

        public static IEnumerable<Control> All(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
        }

        /// <summary>
        /// Shows Multitest's main window and waits until it has loaded; unless resumed, without the
        /// last session (last.mpr) and enabled-tests list (config.xml) and with the theme, line thickness and language unset.
        /// </summary>
        public static MainForm Start(bool resume = false)
        {
            if (!resume)
            {
                foreach (string f in new[] { Path.Combine(Profiles, "last.mpr"), Config })
                    if (File.Exists(f)) File.Delete(f);
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Key))
                    foreach (string n in new[] { "Theme", "LineThickness", "Locale" }) k.DeleteValue(n, false);
            }
            var main = new MainForm();
            main.Show();
            Until(() => !Application.OpenForms.OfType<SplashScreen1>().Any());
            return main;
        }
    }
}
