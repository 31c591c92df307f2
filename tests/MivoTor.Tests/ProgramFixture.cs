/*
 * Starts the program's main window once for every test of the "Program" collection and gives those
 * tests ways to reach it. The box reads a state file that SetBox writes and BoxValue reads. The
 * program's data files are copied next to the test host for the run. A timer closes each message
 * box and records its text in Messages. Tests reach the window's private fields and methods
 * through Get, Call and Field, and wait on it with WaitFor, which keeps the message loop running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MivoTor.Tests
{
    /// <summary>
    /// The program's main window, started once against the box stand-in, with every message box
    /// answered "Yes" and its text kept.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        /// <summary>
        /// ITD2P is the label the window starts with; tests also use it to reconnect.
        /// </summary>
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        public const string ITD2P = "ITD2P~14~,V2.10,1024,1024,20190312,1,1,1";
        public readonly FormMivoTor Form;
        /// <summary>The window's place and page right after the start.</summary>
        public readonly System.Drawing.Point StartLocation;
        public readonly int StartPage;
        public readonly List<string> Messages = new List<string>();
        /// <summary>The program's user settings (internal to the program).</summary>
        public static readonly System.Configuration.ApplicationSettingsBase Settings = (System.Configuration.ApplicationSettingsBase)typeof(FormMivoTor).Assembly
            .GetType("MivoTor.Properties.Settings").GetProperty("Default").GetValue(null);
        /// <summary>
        /// The timer ticks on the UI thread, including inside a message box's modal loop, which is
        /// what lets AnswerMessageBoxes close those boxes.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 100 };

        /// <summary>
        /// These names are copied in by the constructor and deleted by Dispose; folders among them
        /// are copied with their contents.
        /// </summary>
        private static readonly string[] DataFiles = { "Config.xml", "lang_eng.xml", "lang_deu.xml", "Log.dtd", "LogToView.xsl", "img", "Labels", "Standard Parameter", "update" };

        public ProgramFixture()
        {
            // The box state is written before the window is built, so the program finds an encoder
            // plugged in when it starts.
            SetBox(ITD2P);
            // The program reads its data from Application.StartupPath, which is the test host's
            // folder here: the data files are put there for the run.
            foreach (string name in DataFiles)
            {
                Copy(Path.Combine(Folder, name), Path.Combine(Application.StartupPath, name));
            }
            // The timer starts before the window is built, so message boxes shown during the start
            // are answered too.
            m_timer.Tick += (sender, e) => AnswerMessageBoxes();
            m_timer.Start();
            // the last run was closed at 60,40 on the quickboard page
            Settings["WindowLocation"] = new System.Drawing.Point(60, 40);
            // These are saved before the window is built and read by it on start.
            // WindowSettingsAreKeptForTheNextStart checks StartLocation and StartPage against
            // them.
            Settings["ClosedInTab"] = 2;
            Settings.Save();
            Form = new FormMivoTor();
            Form.Show();
            TabControl tabs = Get<TabControl>("m_tablessTabControl");
            // Tab 4 is the connect page, and the program must leave it within 30 seconds.
            Assert.True(WaitFor(() => tabs.SelectedIndex != 4, 30000), "main page not opened");
            StartLocation = Form.Location;
            StartPage = tabs.SelectedIndex;
            // Tests begin from page 0.
            tabs.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the box stand-in's state file.
        /// </summary>
        public static void SetBox(string elabel, string plugged = "1", string encoder = "1", string serial = "4711", string position = "256")
        {
            // The file has one key=value per line. Only plugged, encoder, elabel, serial and
            // position can be set; answers, article and zeroOffset are fixed.
            File.WriteAllLines(Path.Combine(Folder, "BoxState.txt"), new[]
            {
                "plugged=" + plugged, "answers=1", "encoder=" + encoder, "elabel=" + elabel,
                "serial=" + serial, "article=02405-0001", "position=" + position, "zeroOffset=0"
            });
        }

        public static string BoxValue(string key)
        {
            // Returns the text after the first line that starts with "key=". First throws if no
            // line has that key.
            return File.ReadAllLines(Path.Combine(Folder, "BoxState.txt")).First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        private void AnswerMessageBoxes()
        {
            // ToList copies the forms first, so setting DialogResult, which ends a modal form,
            // doesn't change the collection while it is walked.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                // The text comes from the private field msgbox_text if the form has one, and from
                // the window title otherwise.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(text == null ? form.Text : (string)text.GetValue(form));
                form.DialogResult = DialogResult.Yes;
            }
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked first, so one that is already true returns at once.
            // Otherwise DoEvents lets timers and painting run between 20 ms sleeps, and the method
            // returns false once the time is up.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// A private field of the owner's class.
        /// </summary>
        public static FieldInfo Field(object owner, string name)
        {
            // Returns null when there is no such field, and Get<T> then throws a
            // NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public T Get<T>(string name)
        {
            return (T)Field(Form, name).GetValue(Form);
        }

        public object Call(string name, params object[] args)
        {
            // The method is looked up by name only, so it must have a single overload; the
            // arguments must fit its parameters.
            return typeof(FormMivoTor).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args);
        }

        public void Click(string buttonField)
        {
            // DoEvents handles the messages the click handler posted.
            Get<Button>(buttonField).PerformClick();
            Application.DoEvents();
        }

        private static void Copy(string from, string to)
        {
            if (Directory.Exists(from))
            {
                Directory.CreateDirectory(to);
                foreach (string entry in Directory.GetFileSystemEntries(from))
                {
                    Copy(entry, Path.Combine(to, Path.GetFileName(entry)));
                }
            }
            else
            {
                File.Copy(from, to, true);
            }
        }

        /// <summary>
        /// Stops the watchdog, hides the window and stops the answer timer. It then removes the
        /// copied data and QuickBoardSave.xml from the host folder.
        /// </summary>
        public void Dispose()
        {
            // Closing the window would end the test host (Application.Exit), so it is only hidden.
            IEPBHandling.IEPBWrapper.Instance.StopWatchDog(false);
            Form.Hide();
            m_timer.Stop();
            foreach (string name in DataFiles.Concat(new[] { "QuickBoardSave.xml" }))
            {
                string path = Path.Combine(Application.StartupPath, name);
                if (Directory.Exists(path)) Directory.Delete(path, true);
                else if (File.Exists(path)) File.Delete(path);
            }
        }
    }

    /// <summary>
    /// xUnit builds one ProgramFixture for all classes marked [Collection("Program")] and disposes
    /// it after the last of their tests.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
