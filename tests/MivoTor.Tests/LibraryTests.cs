/*
 * Tests the program's libraries apart from the main window: password and value coding, the
 * parameter-file reader, the localizer, the XML log, label-format files, autoprint settings and
 * zipping. xUnit builds a new instance for every test and disposes it afterwards. So each test
 * gets its own folder under the temp path, made in the constructor and deleted with everything in
 * it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LabelPrinting;
using Log;
using Settings;
using UpdateHandling;
using Xunit;

namespace MivoTor.Tests
{
    public class LibraryTests : IDisposable
    {
        /// <summary>
        /// A Guid in "N" form gives a folder name unique to this instance.
        /// </summary>
        private readonly string m_strTemp = Path.Combine(Path.GetTempPath(), "mivotor-" + Guid.NewGuid().ToString("N"));

        public LibraryTests()
        {
            Directory.CreateDirectory(m_strTemp);
        }

        public void Dispose()
        {
            Directory.Delete(m_strTemp, true);
        }

        [Fact]
        public void PasswordAndValueCodingRoundTrip()
        {
            string value = "-12.5";

            // kryptPWD and dekryptPWD must undo each other for a text with digits, capitals and a
            // hyphen.
            Assert.Equal("Upd4te-Box", ValueCoding.Instance.dekryptPWD(ValueCoding.Instance.kryptPWD("Upd4te-Box")));
            // encode takes the value by ref; the test only checks that the coded text differs from
            // it.
            string coded = ValueCoding.Instance.encode(ref value);
            Assert.NotEqual(value, coded);
            // decoded with a decimal comma
            Assert.Equal("-12,5", ValueCoding.Instance.decode(ref coded));
            // a whole negative number and a fraction with a leading zero
            string whole = "-5", small = "1.05";
            string codedWhole = ValueCoding.Instance.encode(ref whole), codedSmall = ValueCoding.Instance.encode(ref small);
            Assert.Equal(new[] { "-5", "1,05" }, new[] { ValueCoding.Instance.decode(ref codedWhole), ValueCoding.Instance.decode(ref codedSmall) });
            // A fixed coded text must decrypt to the known password, so a change to the coding
            // that keeps the round trip but alters its output is caught.
            Assert.Equal("Upd4te-Box", ValueCoding.Instance.dekryptPWD("sKWrHaedt93r1Tx7B99NzwA="));
        }

        [Fact]
        public void ParameterFileIsReadAsLowerCaseKeysWithoutQuotes()
        {
            // The text holds a section line, a quoted value, a line without "=", a repeated key
            // and a value that ends in "=".
            SortedList<string, string> pairs = new ParamFileHandler().getKeyValuePairs("[Config]\r\nDevice Name = \"HS35P\"\r\nZero = 2\r\nbroken line\r\nZero = 3\r\nKey = YWI=\r\n");

            // Keys come back lower-cased and in sorted order, as a SortedList keeps them. The line
            // without "=" is dropped, the repeated Zero keeps its first value 2, quotes are
            // stripped, and "YWI=" stays whole, so a line is split at its first "=".
            Assert.Equal(new[] { "device name", "key", "zero" }, pairs.Keys);
            Assert.Equal(new[] { "HS35P", "YWI=", "2" }, pairs.Values);
            // getIntValue reads a key that is not in the file as 0.
            Assert.Equal(0, new ParamFileHandler().getIntValue("x"));
        }

        [Fact]
        public void LocalizerTranslatesTagsAndKeepsUnknownKeys()
        {
            // ProgramFixture.Folder is the test host's base directory, where the language files
            // lie.
            Localize.Localizer.Instance.init(Path.Combine(ProgramFixture.Folder, "lang_deu.xml"));
            Label label = new Label { Tag = "DEVICENAME" };
            // A button's tag can be a HelpTag whose TextID names the text, while the label's tag
            // is the key itself.
            Button button = new Button { Tag = new ContextHelp.HelpTag("x.htm") { TextID = "BTN_CANCEL" } };
            // The text box carries a key too, but its typed text is expected to stay.
            TextBox box = new TextBox { Tag = "DEVICENAME", Text = "typed" };
            Panel panel = new Panel();
            panel.Controls.AddRange(new Control[] { label, button, box });
            Form form = new Form();
            form.Controls.Add(panel);

            // The controls sit in a panel on the form, so translateControls must walk nested
            // control collections.
            Localize.Localizer.Instance.translateControls(form.Controls);
            string unknown = Localize.Localizer.Instance.getLocalizedText("NO_SUCH_KEY");
            // English is loaded again before the asserts, so a failing assert doesn't leave German
            // texts for later tests.
            Localize.Localizer.Instance.init(Path.Combine(ProgramFixture.Folder, "lang_eng.xml"));

            Assert.Equal(new[] { "Gerätename:", "Abbrechen", "typed", "NO_SUCH_KEY" }, new[] { label.Text, button.Text, box.Text, unknown });
        }

        [Fact]
        public void LogKeepsEntriesAndFindsTheNotesOfASerialNumber()
        {
            string log = Path.Combine(m_strTemp, "Log.xml");
            // checkLog gets the log, stylesheet and DTD paths and is expected to put the
            // stylesheet next to the log.
            LogMain.checkLog(log, Path.Combine(m_strTemp, "LogToView.xsl"), Path.Combine(ProgramFixture.Folder, "Log.dtd"));
            Assert.True(File.Exists(Path.Combine(m_strTemp, "LogToView.xsl")));
            // Each step adds an entry with createLog, fills it through LogList.Last(), then writes
            // it with a user name and two notes.
            foreach (string serial in new[] { "A1", "B2" })
            {
                LogMain.createLog();
                LogMain.LogList.Last().Serial_number = serial;
                LogMain.LogList.Last().Timestamp = "01.01.2026";
                LogMain.AddLogWithIndividualsToXml("Eve", "first " + serial, "second " + serial);
            }
            LogMain.createLog();
            LogMain.LogList.Last().Serial_number = "A1";
            LogMain.LogList.Last().Timestamp = "02.01.2026";
            LogMain.LogList.Last().User_name = "Max";
            // AddLogToXml writes an entry without notes and returns true when it was written.
            Assert.True(LogMain.AddLogToXml());

            string individual1, individual2;
            // getIndividuals finds the two notes written for serial B2.
            LogMain.getIndividuals("B2", out individual1, out individual2);
            List<LogEntry> entries = LogMain.getLogFromXml();
            Assert.Equal(new[] { "first B2", "second B2" }, new[] { individual1, individual2 });
            // Entries are numbered from 1 in the order they were written.
            Assert.Equal(new[] { 1, 2, 3 }, entries.Select(e => e.Number));
            Assert.Equal("Max", entries[2].User_name);

            // After clearLogChache, AddLogToXml returns false until checkLog() is called again.
            // Then a write succeeds and is numbered 4, after the three entries already in the
            // file.
            LogMain.clearLogChache();
            Assert.False(LogMain.AddLogToXml());
            LogMain.checkLog();
            Assert.True(LogMain.AddLogToXml());
            Assert.Equal(4, LogMain.getLogFromXml().Last().Number);
        }

        [Fact]
        public void LabelFormatWrittenByTheDialogIsReadBack()
        {
            // The values given to setStyle, setPaperSize, setBorderSize and setLabelSize come back
            // as Italic/Bold, page size, borders (left, right, top, bottom) and the label grid.
            LabelFormat format = new LabelFormat("Mini") { font = "Arial", size = 7, orientation = "landscape" };
            format.setStyle(true, false);
            format.setPaperSize(100, 150);
            format.setBorderSize(1, 2, 3, 4);
            format.setLabelSize(2, 5, 48, 29);
            string file = Path.Combine(m_strTemp, "Mini.xml");

            FormLabelFormat.WriteLabelFile(format, file);
            SettingsLabel label = new SettingsLabel();

            Assert.True(label.readDefinitions(file));
            Assert.Equal(new object[] { "Mini", "landscape", 7f, true, false }, new object[] { label.Name, label.Orientation, label.FontSize, label.Italic, label.Bold });
            Assert.Equal(new[] { 100, 150, 1, 2, 3, 4, 2, 5, 48, 29 }, new[] { label.PageWidth, label.PageHeight, label.BorderLeft, label.BorderRight,
                label.BorderTop, label.BorderBottom, label.Columns, label.Rows, label.LabelWidth, label.LabelHeight });
            // a fractional size on a machine with a decimal comma
            File.WriteAllText(file, File.ReadAllText(file).Replace("size=\"7\"", "size=\"8.5\""));
            // Under de-DE the decimal separator is a comma, yet "8.5" must still read as 8.5. The
            // culture is put back in finally, so later tests run with the old one.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.True(label.readDefinitions(file));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(8.5f, label.FontSize);
            // A file holding only a name and a font is refused, and readDefinitions returns false.
            File.WriteAllText(file, "<label name=\"x\"><font name=\"Arial\" /></label>");
            Assert.False(label.readDefinitions(file));
        }

        [Fact]
        public void AutoprintSettingsAreKept()
        {
            // Save writes the values. The empty printer name set afterwards is not saved, so
            // Reload must bring back "PDF".
            AutoprintSettings.Default.PrinterName = "PDF";
            AutoprintSettings.Default.LabelMatrixSelections = "0,0;2,1";
            AutoprintSettings.Default.Save();
            AutoprintSettings.Default.PrinterName = "";

            AutoprintSettings.Default.Reload();

            Assert.Equal("PDF", AutoprintSettings.Default.PrinterName);
            Assert.Equal("0,0;2,1", AutoprintSettings.Default.LabelMatrixSelections);
        }

        [Fact]
        public void ZippedFolderUnzipsWithItsSubfolders()
        {
            string source = Path.Combine(m_strTemp, "source");
            Directory.CreateDirectory(Path.Combine(source, "docs"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "A");
            File.WriteAllText(Path.Combine(source, "docs", "b.txt"), "B");
            string zip = Path.Combine(m_strTemp, "p.zip");

            // unzip must restore both files with their subfolder and return true.
            new LorsavoZip().zipFolder(source, zip);
            Assert.True(new LorsavoZip().unzip(zip, Path.Combine(m_strTemp, "out"), null));

            Assert.Equal("A", File.ReadAllText(Path.Combine(m_strTemp, "out", "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(m_strTemp, "out", "docs", "b.txt")));
            // A missing archive makes unzip return false.
            Assert.False(new LorsavoZip().unzip(Path.Combine(m_strTemp, "missing.zip"), Path.Combine(m_strTemp, "out"), null));
            // a file that can't be written, here because a folder has its name, fails the unzip
            Directory.CreateDirectory(Path.Combine(m_strTemp, "taken", "a.txt"));
            Assert.False(new LorsavoZip().unzip(zip, Path.Combine(m_strTemp, "taken"), null));
        }

        [Fact]
        public void UnzipSkipsEntriesOutsideTheTarget()
        {
            // The archive is built entry by entry, since the name "../evil.txt" leads out of the
            // target folder.
            string zip = Path.Combine(m_strTemp, "evil.zip");
            using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.Open(zip, System.IO.Compression.ZipArchiveMode.Create))
            {
                using (StreamWriter writer = new StreamWriter(archive.CreateEntry("../evil.txt").Open())) writer.Write("x");
                using (StreamWriter writer = new StreamWriter(archive.CreateEntry("good.txt").Open())) writer.Write("y");
            }

            // unzip still returns true: the entry leading outside is skipped and the other is
            // written.
            Assert.True(new LorsavoZip().unzip(zip, Path.Combine(m_strTemp, "out"), null));

            Assert.False(File.Exists(Path.Combine(m_strTemp, "evil.txt")));
            Assert.True(File.Exists(Path.Combine(m_strTemp, "out", "good.txt")));
        }
    }
}
