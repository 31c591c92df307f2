/*
 * Drives the running main window from ProgramFixture as a user would. Tests reconnect encoders
 * through the box state file, set controls and click buttons found by their private field names.
 * They then check the shown texts, the e-label written back to the box, the log, the printed pages
 * and the saved settings. The window, its settings, the log and Configuration are shared by all
 * tests, so most tests return to page 0 and switch off the check boxes they turned on. Printing
 * goes into pictures through a preview controller, and the Excel export is read back by a small
 * BIFF2 reader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LabelPrinting;
using Log;
using Settings;
using Xunit;

namespace MivoTor.Tests
{
    [Collection("Program")]
    public class ProgramTests
    {
        private readonly ProgramFixture m_program;
        private readonly string m_strTemp;

        /// <summary>
        /// xUnit hands the one shared fixture to each new instance. Messages is cleared so a test
        /// sees only its own message boxes, and a new temp folder holds the test's files.
        /// </summary>
        public ProgramTests(ProgramFixture program)
        {
            m_program = program;
            m_program.Messages.Clear();
            m_strTemp = Path.Combine(Path.GetTempPath(), "mivotor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_strTemp);
        }

        /// <summary>
        /// The tab control is read from the window's private field each time it is used.
        /// </summary>
        private TabControl Tabs
        {
            get { return m_program.Get<TabControl>("m_tablessTabControl"); }
        }

        /// <summary>
        /// Takes the encoder off the box and puts the one with the given e-label on.
        /// </summary>
        private void Reconnect(string elabel, string position = "256")
        {
            // With encoder "0" the program must show the connect page (tab 4). The label is then
            // written again with the encoder on and the given position, and the main page must
            // come back.
            ProgramFixture.SetBox(elabel, encoder: "0");
            Assert.True(ProgramFixture.WaitFor(() => Tabs.SelectedIndex == 4, 10000), "connect page not shown");
            ProgramFixture.SetBox(elabel, position: position);
            Assert.True(ProgramFixture.WaitFor(() => Tabs.SelectedIndex != 4, 10000), "main page not shown");
            Tabs.SelectedIndex = 0;
        }

        private void UseLogFolder()
        {
            // Pointing LogDir at the test folder and calling InitLog makes the log of this test go
            // there.
            Configuration.Instance.LogDir = m_strTemp;
            m_program.Call("InitLog");
        }

        [Fact]
        public void StartShowsTheConnectedEncoder()
        {
            // Reconnecting with the start label gives a known state even after another test
            // changed the encoder.
            Reconnect(ProgramFixture.ITD2P);

            Assert.Equal("ITD2P", m_program.Get<TextBox>("m_tbDeviceName").Text);
            // The label's third field 1024 is shown as "1024 ppr", and its last three fields 1,1,1
            // as TTL and "90° A&B high".
            Assert.Equal("1024 ppr", m_program.Get<TextBox>("m_tbResolutionA").Text);
            Assert.Equal("TTL", m_program.Get<TextBox>("m_tbOutDriver").Text);
            Assert.Equal("90° A&B high", m_program.Get<TextBox>("m_tbZeroType").Text);
            Assert.NotNull(m_program.Get<PictureBox>("m_pbPulseMust").Image);
            // The serial box is hidden for an ITD2P; the EIL580P test shows it.
            Assert.False(m_program.Get<TextBox>("m_tbSerialNumber").Visible);
            Assert.Equal("Device Name:", m_program.Get<Label>("lblDeviceName").Text);
        }

        [Fact]
        public void AnotherEncoderKindShowsItsSerialAndArticleNumber()
        {
            // The zero-type field is 0 here, which is expected to show as "180° B low".
            Reconnect("EIL580P,V1.00,5000,5000,20200101,0,1,1");

            Assert.Equal("EIL580P", m_program.Get<TextBox>("m_tbDeviceName").Text);
            Assert.Equal("4711", m_program.Get<TextBox>("m_tbSerialNumber").Text);
            Assert.Equal("02405-0001", m_program.Get<TextBox>("m_tbArticleNumber").Text);
            Assert.Equal("180° B low", m_program.Get<TextBox>("m_tbZeroType").Text);
            // This kind has no separate resolution B input.
            Assert.False(m_program.Get<NumericUpDown>("m_nupResolutionB").Visible);
        }

        [Fact]
        public void UnpluggingTheBoxShowsTheConnectPageUntilItIsBack()
        {
            Reconnect(ProgramFixture.ITD2P);

            // With plugged "0" the connect page and a Firebrick USB panel must appear. Plugging in
            // again must bring back the main page with a Chartreuse panel.
            ProgramFixture.SetBox(ProgramFixture.ITD2P, plugged: "0");
            Assert.True(ProgramFixture.WaitFor(() => Tabs.SelectedIndex == 4, 10000));
            Assert.True(ProgramFixture.WaitFor(() => m_program.Get<Panel>("panBoxUSB").BackColor == Color.Firebrick, 5000));
            ProgramFixture.SetBox(ProgramFixture.ITD2P);
            Assert.True(ProgramFixture.WaitFor(() => Tabs.SelectedIndex != 4, 15000));
            Assert.Equal(Color.Chartreuse, m_program.Get<Panel>("panBoxUSB").BackColor);
        }

        [Fact]
        public void WriteChangesTheEncoderAndTheProtocolKeepsIt()
        {
            UseLogFolder();
            Reconnect(ProgramFixture.ITD2P);
            // Resolution A 2048, HTL, CCW and zero-type index 3 are set, all different from the
            // start label.
            m_program.Get<NumericUpDown>("m_nupResolutionA").Value = 2048;
            m_program.Get<RadioButton>("m_rbHTL").Checked = true;
            m_program.Get<RadioButton>("m_rbCCW").Checked = true;
            m_program.Get<ComboBox>("m_cbZeroType").SelectedIndex = 3;

            m_program.Click("b_btnWriteSettings");

            // The write puts 2048 in fields three and four, 3 in the sixth field and 0,0 in the
            // last two for HTL and CCW. The other fields stay as they were.
            Assert.Equal("ITD2P~14~,V2.10,2048,2048,20190312,3,0,0", ProgramFixture.BoxValue("elabel"));
            Assert.Equal("2048 ppr", m_program.Get<TextBox>("m_tbResolutionB").Text);
            Assert.Equal("HTL", m_program.Get<TextBox>("m_tbOutDriver").Text);
            // A successful write shows no message box.
            Assert.Empty(m_program.Messages);
            // The progress form stays open after the write. Filling its name and note boxes and
            // closing it writes a log entry with them and with the written settings.
            FormWriteProgress progress = m_program.Get<FormWriteProgress>("_mWriteProgressForm");
            Assert.Contains("Encoder stores the settings", Get<RichTextBox>(progress, "m_tbStatus").Text);
            Get<TextBox>(progress, "m_tB_name").Text = "Anna";
            Get<TextBox>(progress, "m_tB_individual_1").Text = "Lot 12";
            Get<TextBox>(progress, "m_tB_individual_2").Text = "Line B";
            progress.Close();
            LogEntry entry = LogMain.getLogFromXml().Last();
            Assert.Equal(new[] { "Anna", "Lot 12", "Line B", "2048", "HTL", "CCW" },
                new[] { entry.User_name, entry.Individual_1, entry.Individual_2, entry.Pulses_revA, entry.Output_level, entry.Pulse_sequence });

            // A second click with unchanged values gives exactly one message.
            m_program.Click("b_btnWriteSettings");
            Assert.Equal(new[] { "No changes to write." }, m_program.Messages);
        }

        /// <summary>
        /// Reads a private field of a form other than the main window.
        /// </summary>
        private static T Get<T>(object form, string name)
        {
            return (T)ProgramFixture.Field(form, name).GetValue(form);
        }

        [Fact]
        public void ParameterFileOpensOnlyForItsDevice()
        {
            Reconnect(ProgramFixture.ITD2P);
            string folder = Path.Combine(System.Windows.Forms.Application.StartupPath, "Standard Parameter");

            // With an ITD2P connected, OpenParameterFile refuses the HS35P file and returns false.
            Assert.False((bool)m_program.Call("OpenParameterFile", Path.Combine(folder, "HS35P_Parameter.ini")));
            // Resolution_equal 0 lets A and B differ, and Zero 4 is expected to select "270° A or
            // B high".
            File.WriteAllText(Path.Combine(m_strTemp, "a.ini"), "[Config]\r\nDevice Name = \"ITD2P\"\r\nResolutionA = 500\r\nResolutionB = 1000\r\n" +
                "Resolution_equal = 0\r\nDriver = \"HTL\"\r\nRotation = \"CCW\"\r\nZero = 4\r\n");
            Assert.True((bool)m_program.Call("OpenParameterFile", Path.Combine(m_strTemp, "a.ini")));

            Assert.Equal(500, m_program.Get<NumericUpDown>("m_nupResolutionA").Value);
            Assert.Equal(1000, m_program.Get<NumericUpDown>("m_nupResolutionB").Value);
            Assert.True(m_program.Get<RadioButton>("m_rbHTL").Checked);
            Assert.True(m_program.Get<RadioButton>("m_rbCCW").Checked);
            Assert.Equal("270° A or B high", m_program.Get<ComboBox>("m_cbZeroType").SelectedItem.ToString());
        }

        [Fact]
        public void QuickboardWritesLinksOfTheConnectedDeviceOnly()
        {
            // The log and QuickBoardSave.xml both go to the test folder.
            UseLogFolder();
            Reconnect(ProgramFixture.ITD2P);
            string mine = Path.Combine(m_strTemp, "mine.ini");
            File.WriteAllText(mine, "[Config]\r\nDevice Name = \"ITD2P\"\r\nResolutionA = 4096\r\nResolutionB = 4096\r\n" +
                "Resolution_equal = 1\r\nDriver = \"TTL\"\r\nRotation = \"CW\"\r\nZero = 2\r\n");
            string other = Path.Combine(System.Windows.Forms.Application.StartupPath, "Standard Parameter", "HS35P_Parameter.ini");
            Configuration.Instance.Path_QB_Settings = m_strTemp;
            // The links are replaced, saved, cleared and loaded again, so the buttons below come
            // from QuickBoardSave.xml.
            m_program.Get<List<QuickBoard_Entry>>("_quickboardLinkList").Clear();
            m_program.Get<List<QuickBoard_Entry>>("_quickboardLinkList").AddRange(new[]
            {
                new QuickBoard_Entry("Other", Color.Blue, other), new QuickBoard_Entry("Mine", Color.Red, mine)
            });
            m_program.Call("Quickboard_SaveXML");
            m_program.Get<List<QuickBoard_Entry>>("_quickboardLinkList").Clear();
            m_program.Call("Quickboard_LoadXML");
            // notes kept for this serial number by an earlier write
            LogMain.createLog();
            // The write further down is expected to reuse these notes, so "./." must be the serial
            // the program records for this ITD2P.
            LogMain.LogList.Last().Serial_number = "./.";
            LogMain.LogList.Last().Timestamp = "01.12.2026";
            LogMain.AddLogWithIndividualsToXml("Bob", "Order 7", "Shelf 3");
            // customLog on makes the write take the notes from the log; autoprint off keeps it
            // from printing.
            m_program.Get<CheckBox>("cb_QB_customLog").Checked = true;
            m_program.Get<CheckBox>("cB_QB_labelAutoPrint").Checked = false;
            Tabs.SelectedIndex = 2;

            // Each link is a panel whose last button carries the title.
            Button[] buttons = m_program.Get<FlowLayoutPanel>("m_fLPQuickboard").Controls.Cast<Control>()
                .Select(panel => panel.Controls.OfType<Button>().Last()).ToArray();
            // The buttons are shown as Mine, Other, not in the order the links were added.
            Assert.Equal(new[] { "Mine", "Other" }, buttons.Select(b => b.Text));
            // The link to a file of another device is grayed, and clicking it gives only the
            // message.
            Assert.Equal(Color.Gray, buttons[1].ForeColor);
            buttons[1].PerformClick();
            Assert.Equal(new[] { "The parameter file does not fit the connected encoder." }, m_program.Messages);
            buttons[0].PerformClick();

            // The label now holds 4096 twice, zero type 2, and 1,1 for TTL and CW, as in mine.ini.
            Assert.Equal("ITD2P~14~,V2.10,4096,4096,20190312,2,1,1", ProgramFixture.BoxValue("elabel"));
            LogEntry entry = LogMain.getLogFromXml().Last();
            Assert.Equal(new[] { "Order 7", "Shelf 3", "4096" }, new[] { entry.Individual_1, entry.Individual_2, entry.Pulses_revA });
            // The standard panel shows one button per file in the Standard Parameter folder. The
            // titles are sorted before comparing, and the ITD2P button's text must be fully opaque
            // (alpha 255).
            Button[] standard = m_program.Get<FlowLayoutPanel>("m_fLPQuickboardStandard").Controls.Cast<Control>()
                .Select(panel => panel.Controls.OfType<Button>().Last()).ToArray();
            Assert.Equal(new[] { "EIL580P_Parameter", "HS35P_Parameter", "ITD2P.2_Parameter", "ITD2P_Parameter" }, standard.Select(b => b.Text).OrderBy(t => t));
            Assert.Equal(255, standard.Single(b => b.Text == "ITD2P_Parameter").ForeColor.A);
            // customLog is switched off again because the window is shared with later tests.
            m_program.Get<CheckBox>("cb_QB_customLog").Checked = false;
        }

        [Fact]
        public void QuickboardFileOnlyTheFallbackReaderReadsIsLoaded()
        {
            Configuration.Instance.Path_QB_Settings = m_strTemp;
            // The file uses another XML namespace and an extra m_strPath element, and the
            // program's fallback reader is expected to load it anyway.
            File.WriteAllText(Path.Combine(m_strTemp, "QuickBoardSave.xml"), "<QuickBoard_Save xmlns=\"urn:old\"><Title>t</Title><LinkList>" +
                "<QuickBoard_Entry><m_strPath>/x/a.ini</m_strPath><title>Old</title><colorARGB>-65536</colorARGB><path>/x/a.ini</path></QuickBoard_Entry>" +
                "</LinkList></QuickBoard_Save>");

            m_program.Call("Quickboard_LoadXML");

            QuickBoard_Entry entry = m_program.Get<List<QuickBoard_Entry>>("_quickboardLinkList").Single();
            // Title, colour and path must come back exactly as stored.
            Assert.Equal(new object[] { "Old", -65536, "/x/a.ini" }, new object[] { entry.title, entry.colorARGB, entry.path });
        }

        [Fact]
        public void PositionShowsTheShaftAndSetZeroMakesItZero()
        {
            // This is an EIL580P with 5000 ppr, standing at position 1250.
            Reconnect("EIL580P,V1.00,5000,5000,20200101,1,1,1", "1250");

            Tabs.SelectedIndex = 3;
            // Tab 3 is the position page. 3750 is 5000 − 1250, and 270° is 3750 / 5000 × 360.
            Assert.True(ProgramFixture.WaitFor(() => m_program.Get<TextBox>("m_tbImpuls").Text == "3750", 5000));
            Assert.Equal("270°", m_program.Get<TextBox>("m_tbPosition").Text);
            // On this page, tsButtonOpenParamFile_Click is expected to set the zero point, report
            // it, and bring the pulse count to 0.
            m_program.Call("tsButtonOpenParamFile_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "Zero point set." }, m_program.Messages);
            Assert.True(ProgramFixture.WaitFor(() => m_program.Get<TextBox>("m_tbImpuls").Text == "0", 5000));
            Tabs.SelectedIndex = 0;
        }

        /// <summary>
        /// Prints into pictures instead of onto paper; gives the pages.
        /// </summary>
        private PreviewPageInfo[] PrintToPictures(Action print)
        {
            // PreviewPrintController draws each page into an in-memory image instead of sending it
            // to a printer; it replaces the controller on the program's document.
            PrintDocument document = m_program.Get<PrintDocument>("printDocSettingsLabel");
            PreviewPrintController preview = new PreviewPrintController();
            document.PrintController = preview;
            print();
            return preview.GetPreviewPageInfo();
        }

        private static bool HasInk(Image page, float xMm, float yMm)
        {
            // the pictures are in 1/100 inch
            Bitmap bmp = new Bitmap(page);
            // Millimetres become hundredths of an inch, so 13 mm gives 13 / 25.4 × 100 = 51.18,
            // cut to 51. Every second pixel of a 40 × 30 area is sampled (20 × 15 = 300 samples),
            // and ink is any opaque pixel with brightness below 0.5.
            int x0 = (int)(xMm / 25.4 * 100), y0 = (int)(yMm / 25.4 * 100);
            for (int x = x0; x < x0 + 40 && x < bmp.Width; x += 2)
                for (int y = y0; y < y0 + 30 && y < bmp.Height; y += 2)
                    if (bmp.GetPixel(x, y).A > 0 && bmp.GetPixel(x, y).GetBrightness() < 0.5) return true;
            return false;
        }

        [Fact]
        public void PrintPutsTheLabelAtTheChosenPositionsForEachCopy()
        {
            Reconnect(ProgramFixture.ITD2P);
            // The print button opens tab 1 with "A4 3x8.xml", which has 24 positions.
            m_program.Call("tsButtonPrintLabels_Click", null, EventArgs.Empty);
            Assert.Equal(1, Tabs.SelectedIndex);
            Assert.Equal("A4 3x8.xml", Path.GetFileName((string)m_program.Get<ComboBox>("m_cbLabels").SelectedItem));
            BCTableLayoutPanel positions = m_program.Get<BCTableLayoutPanel>("m_tplLabelSelection");
            Assert.Equal(24, positions.Controls.Count);
            // Select all, then select none, leaves no position chosen.
            m_program.Call("m_btnSelectAll_Click", null, EventArgs.Empty);
            m_program.Call("m_btnSelectNone_Click", null, EventArgs.Empty);
            // SelectPosition takes the column first, so (0,0) and (2,0) are labels 1 and 3 of the
            // first row.
            positions.SelectPosition(0, 0);
            positions.SelectPosition(2, 0);
            m_program.Get<NumericUpDown>("m_nUD_NumberOfCopies").Value = 2;

            PreviewPageInfo[] pages = PrintToPictures(() => m_program.Call("m_btnPrintLabel_Click", null, EventArgs.Empty));

            // Two copies give two pages, and the second is checked. The columns start 8, 71 and
            // 134 mm from the left and the first row 15 mm from the top; the +5/+10 offsets point
            // inside a label.
            Assert.Equal(2, pages.Length);
            Assert.True(HasInk(pages[1].Image, 8 + 5, 15 + 10), "label 1 missing");
            Assert.False(HasInk(pages[1].Image, 71 + 5, 15 + 10), "label 2 printed");
            Assert.True(HasInk(pages[1].Image, 134 + 5, 15 + 10), "label 3 missing");
            Tabs.SelectedIndex = 0;
        }

        [Fact]
        public void PrintWithoutPositionsSaysSo()
        {
            Reconnect(ProgramFixture.ITD2P);
            m_program.Call("tsButtonPrintLabels_Click", null, EventArgs.Empty);
            m_program.Call("m_btnSelectNone_Click", null, EventArgs.Empty);

            // With no position chosen, nothing is printed and one message is shown.
            Assert.Empty(PrintToPictures(() => m_program.Call("m_btnPrintLabel_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { "Choose at least one label position." }, m_program.Messages);
            Tabs.SelectedIndex = 0;
        }

        [Fact]
        public void QuickboardPrintSettingsAreStoredAndUsedForAutoprint()
        {
            Reconnect(ProgramFixture.ITD2P);
            string mine = Path.Combine(m_strTemp, "mine.ini");
            File.WriteAllText(mine, "[Config]\r\nDevice Name = \"ITD2P\"\r\nResolutionA = 300\r\nResolutionB = 300\r\n" +
                "Resolution_equal = 1\r\nDriver = \"TTL\"\r\nRotation = \"CW\"\r\nZero = 1\r\n");
            Tabs.SelectedIndex = 2;
            // Clicking the print-settings panel opens tab 1 in save mode, where the print button
            // reads "Save settings".
            m_program.Call("pan_QB_PrintSettings_MouseClick", null, null);
            Assert.Equal(1, Tabs.SelectedIndex);
            Assert.Equal("Save settings", m_program.Get<Button>("m_btnPrintLabel").Text);
            m_program.Call("m_btnSelectNone_Click", null, EventArgs.Empty);
            // Position (1,1) is label 5, and design 1 is expected to be stored as "Small".
            m_program.Get<BCTableLayoutPanel>("m_tplLabelSelection").SelectPosition(1, 1);
            m_program.Get<RadioButton>("m_rB_design1").Checked = true;
            m_program.Get<NumericUpDown>("m_nUD_NumberOfCopies").Value = 1;

            // Saving returns to tab 2 and stores the chosen positions as "column,row"; a Green
            // panel marks the settings as stored.
            m_program.Call("m_btnPrintLabel_Click", null, EventArgs.Empty);

            Assert.Equal(2, Tabs.SelectedIndex);
            Assert.Equal("1,1", LabelPrinting.AutoprintSettings.Default.LabelMatrixSelections);
            Assert.Equal("Small", LabelPrinting.AutoprintSettings.Default.LabelDesign);
            Assert.Equal(Color.Green, m_program.Get<Panel>("pan_QB_PrintSettings").BackColor);
            m_program.Get<List<QuickBoard_Entry>>("_quickboardLinkList").Clear();
            m_program.Get<List<QuickBoard_Entry>>("_quickboardLinkList").Add(new QuickBoard_Entry("Auto", Color.Red, mine));
            // Quickboard_RefreshFLP rebuilds the buttons from the list. With autoprint on,
            // clicking the link both writes and prints.
            m_program.Call("Quickboard_RefreshFLP");
            m_program.Get<CheckBox>("cB_QB_labelAutoPrint").Checked = true;
            Button link = m_program.Get<FlowLayoutPanel>("m_fLPQuickboard").Controls[0].Controls.OfType<Button>().Last();

            PreviewPageInfo[] pages = PrintToPictures(link.PerformClick);

            m_program.Get<CheckBox>("cB_QB_labelAutoPrint").Checked = false;
            // The third field 300 is ResolutionA from mine.ini.
            Assert.Equal("300", ProgramFixture.BoxValue("elabel").Split(',')[2]);
            Assert.Single(pages);
            // One page is printed, with ink only at label 5, 71 mm from the left and 49 mm from
            // the top.
            Assert.True(HasInk(pages[0].Image, 71 + 5, 49 + 10), "label 5 missing");
            Assert.False(HasInk(pages[0].Image, 8 + 5, 15 + 10), "label 1 printed");
            Tabs.SelectedIndex = 0;
        }

        /// <summary>
        /// The cells of a BIFF2 sheet: text (LABEL) and number (NUMBER) records.
        /// </summary>
        private static Dictionary<string, string> ReadXls(string file)
        {
            Dictionary<string, string> cells = new Dictionary<string, string>();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
            {
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    // Each record is a two-byte type, a two-byte length and its data. Data shorter
                    // than four bytes has no cell address and is skipped. Otherwise the first two
                    // ushorts give row and column, keyed "row,column".
                    ushort type = reader.ReadUInt16();
                    byte[] data = reader.ReadBytes(reader.ReadUInt16());
                    if (data.Length < 4) continue;
                    string cell = BitConverter.ToUInt16(data, 0) + "," + BitConverter.ToUInt16(data, 2);
                    // In BIFF2 three attribute bytes follow the address, so a LABEL has its length
                    // byte at 7 and its text from 8, and a NUMBER has its double at 7.
                    if (type == 0x0004) cells[cell] = System.Text.Encoding.GetEncoding(1252).GetString(data, 8, data[7]);
                    // ToString follows the current culture; the cells checked hold whole numbers.
                    if (type == 0x0003) cells[cell] = BitConverter.ToDouble(data, 7).ToString();
                }
            }
            return cells;
        }

        [Fact]
        public void ProtocolIsExportedAndDeleted()
        {
            UseLogFolder();
            Reconnect(ProgramFixture.ITD2P);
            // WriteIntoLogEntry fills each entry from the connected encoder, which is then written
            // with a user name and one note.
            foreach (string name in new[] { "Anna", "Ben" })
            {
                LogMain.createLog();
                m_program.Call("WriteIntoLogEntry");
                LogMain.AddLogWithIndividualsToXml(name, "note of " + name, "");
            }

            m_program.Call("exportExelFileToolStripMenuItem_Click", null, EventArgs.Empty);

            // The export writes Logfile.xls into the log folder. Row 0 holds the title, and each
            // entry is a block of 15 rows from row 2 (Anna) and row 17 (Ben), with names in column
            // 0 and values in column 1.
            Dictionary<string, string> cells = ReadXls(Path.Combine(m_strTemp, "Logfile.xls"));
            Assert.Equal("Protocol", cells["0,0"]);
            Assert.Equal(new[] { "Individual1", "note of Anna", "Number", "1", "Editor", "Anna" },
                new[] { cells["2,0"], cells["2,1"], cells["4,0"], cells["4,1"], cells["15,0"], cells["15,1"] });
            Assert.Equal(new[] { "note of Ben", "2", "Ben" }, new[] { cells["17,1"], cells["19,1"], cells["30,1"] });
            Assert.Equal(new[] { "Encoder Type", "Reference Pulse", "90° A&B high" }, new[] { cells["6,0"], cells["14,0"], cells["14,1"] });

            // The delete question is answered Yes, and both the log and its stylesheet are
            // removed.
            m_program.Call("deleteLogFileToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Do you really want to delete the protocol?" }, m_program.Messages);
            Assert.False(File.Exists(Path.Combine(m_strTemp, "Log.xml")));
            Assert.False(File.Exists(Path.Combine(m_strTemp, "LogToView.xsl")));

            LogMain.createLog();
            m_program.Call("WriteIntoLogEntry");
            // A progress form closed with WritingSuccessful true writes a new log with one entry
            // that references LogToView.xsl.
            FormWriteProgress progress = new FormWriteProgress(m_program.Form) { WritingSuccessful = true };
            progress.Show();
            progress.Close();
            Assert.Single(LogMain.getLogFromXml());
            Assert.Contains("LogToView.xsl", File.ReadAllText(Path.Combine(m_strTemp, "Log.xml")));
        }

        [Fact]
        public void LanguageMenuTranslatesEveryText()
        {
            ToolStripMenuItem languages = m_program.Get<ToolStripMenuItem>("languageToolStripMenuItem");
            ToolStripItem german = languages.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Deutsch");
            ToolStripItem english = languages.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "English");

            // The submenu is opened before the German item's handler runs. The texts are collected
            // under German, and English is restored before the asserts.
            languages.ShowDropDown();
            m_program.Call("tsiLanguage_Click", german, EventArgs.Empty);
            string[] texts = { m_program.Get<Label>("lblDeviceName").Text, m_program.Get<ToolStripMenuItem>("helpToolStripMenuItem").Text, m_program.Get<Button>("b_btnWriteSettings").Text, m_program.Get<GroupBox>("grpB_QB_Settings").Text };
            m_program.Call("tsiLanguage_Click", english, EventArgs.Empty);
            languages.HideDropDown();

            Assert.Equal(new[] { "Gerätename:", "&Hilfe", "Einstellungen &schreiben", "Quickboard-Einstellungen" }, texts);
            Assert.Equal("Device Name:", m_program.Get<Label>("lblDeviceName").Text);
            // Configuration keeps the short name of the chosen language.
            Assert.Equal("eng", Configuration.Instance.LanguageShort);
        }

        [Fact]
        public void LanguageFilesHoldTheSameKeys()
        {
            // The entry names are sorted before comparing, so the files must hold the same names
            // the same number of times, in any order.
            Func<string, string[]> keys = lang => System.Xml.Linq.XDocument.Load(Path.Combine(ProgramFixture.Folder, "lang_" + lang + ".xml"))
                .Root.Elements("entry").Select(e => (string)e.Attribute("name")).OrderBy(k => k).ToArray();

            Assert.Equal(keys("eng"), keys("deu"));
        }

        [Fact]
        public void HelpOpensTheTopicInTheHelpFileOfTheLanguage()
        {
            string viewer = Path.Combine(m_strTemp, "viewer.sh");
            string calls = Path.Combine(m_strTemp, "calls.txt");
            // The script appends its first argument as a line to calls.txt. chmod makes it
            // runnable, and MONO_HELP_VIEWER names it.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> " + calls + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);

            // The manual is expected to open start.htm, and context help on tab 2 to open
            // Quickboard.htm, both in the English .chm in the program folder.
            m_program.Call("manualToolStripMenuItem_Click", null, EventArgs.Empty);
            Tabs.SelectedIndex = 2;
            m_program.Call("contextToolStripMenuItem_Click", null, EventArgs.Empty);
            Tabs.SelectedIndex = 0;

            // The viewer runs as its own process, so the test waits up to 5 s for both lines.
            Assert.True(ProgramFixture.WaitFor(() => File.Exists(calls) && File.ReadAllLines(calls).Length == 2, 5000));
            string[] lines = File.ReadAllLines(calls);
            Assert.Equal(Path.Combine(System.Windows.Forms.Application.StartupPath, "MivoTor_eng.chm") + "::/start.htm", lines[0]);
            Assert.EndsWith("MivoTor_eng.chm::/Quickboard.htm", lines[1]);
        }

        [Fact]
        public void AboutListsTheProgramAndItsLibraries()
        {
            using (FormAbout about = new FormAbout())
            {
                string text = string.Join("\n", about.Controls.Cast<Control>().Select(c => c.Text));

                // the versions are those of the program folder: the test host's here
                Assert.Contains("Encoder Software 1.0.0", text);
                // The program name and version are followed on the next line by the host's name.
                Assert.Contains("Encoder Software (1.0.0)\r\ntesthost.net48", text);
                Assert.Contains(".dll: ", text);
            }
        }

        [Fact]
        public void TraceWindowOpensWithCtrlAltTAndShowsTraceLines()
        {
            // KeyUp with T, Ctrl and Alt opens a FormTrace, taken as the last open form of that
            // type.
            m_program.Call("FormMivoTor_KeyUp", null, new KeyEventArgs(Keys.T | Keys.Control | Keys.Alt));
            Form trace = Application.OpenForms.Cast<Form>().Last(f => f is Trace.FormTrace);

            // The line must appear in the trace window's first control once DoEvents has run.
            System.Diagnostics.Trace.WriteLine("a line for the trace window");
            Application.DoEvents();

            Assert.Contains("a line for the trace window", trace.Controls[0].Text);
            trace.Close();
        }

        [Fact]
        public void WindowSettingsAreKeptForTheNextStart()
        {
            // These values come from the settings the fixture saved before the start.
            Assert.Equal(new object[] { new Point(60, 40), 2 }, new object[] { m_program.StartLocation, m_program.StartPage });
            System.Configuration.ApplicationSettingsBase settings = ProgramFixture.Settings;
            m_program.Form.Size = new Size(900, 700);
            m_program.Get<NumericUpDown>("m_nUD_NumberOfCopies").Value = 3;
            m_program.Get<RadioButton>("m_rB_design2").Checked = true;
            Tabs.SelectedIndex = 2;

            // SaveUserSettings writes the values and Reload reads them back from disk. The page
            // and design are put back before the asserts.
            m_program.Call("SaveUserSettings");
            settings.Reload();
            Tabs.SelectedIndex = 0;
            m_program.Get<RadioButton>("m_rB_design1").Checked = true;

            Assert.Equal(new Size(900, 700), settings["WindowSize"]);
            // m_rB_design2 is stored as 1, so the design is saved as a zero-based index; the page
            // is stored as 2.
            Assert.Equal(new object[] { 3, 1, 2 }, new[] { settings["ChoosenCopieCount"], settings["ChoosenLabelDesign"], settings["ClosedInTab"] });
            Assert.EndsWith("A4 3x8.xml", (string)settings["ChoosenLabelFile"]);
        }

        [Fact]
        public void QuicklinkDialogRefusesEmptyFieldsAndTakenNames()
        {
            // The dialog is given the names already taken. An empty click gives the first message,
            // "Taken" gives the second and leaves Entry null, and "New" is accepted.
            using (FormCreateQuicklink dialog = new FormCreateQuicklink(new List<string> { "Taken" }))
            {
                dialog.Show();
                Button ok = Get<Button>(dialog, "m_btnCreateQuicklink");
                ok.PerformClick();
                Get<TextBox>(dialog, "m_tbQuicklinkName").Text = "Taken";
                Get<TextBox>(dialog, "m_tbFilepicker").Text = "a.ini";
                // _parafilePath is set directly, since no file chooser is opened.
                ProgramFixture.Field(dialog, "_parafilePath").SetValue(dialog, "/x/a.ini");
                ok.PerformClick();
                Assert.Null(dialog.Entry);
                Get<TextBox>(dialog, "m_tbQuicklinkName").Text = "New";
                ok.PerformClick();

                Assert.Equal(new[] { "Please enter a name and choose a file.", "A quicklink of this name exists already." }, m_program.Messages);
                Assert.Equal(new[] { "New", "/x/a.ini" }, new[] { dialog.Entry.title, dialog.Entry.path });
            }

            // editing a link: its own name stays free, another link's name is taken
            Configuration.Instance.Path_QB_Settings = m_strTemp;
            List<QuickBoard_Entry> links = m_program.Get<List<QuickBoard_Entry>>("_quickboardLinkList");
            links.Clear();
            links.AddRange(new[] { new QuickBoard_Entry("Alpha", Color.Red, "/x/a.ini"), new QuickBoard_Entry("Beta", Color.Blue, "/x/b.ini") });
            m_program.Call("Quickboard_RefreshFLP");
            m_program.Messages.Clear();
            string shownFile = null;
            // The edit dialog is modal, so quickButtonEdit_Click returns only after it closes. A
            // timer started before the call finds the dialog, types the name, sets green and
            // clicks create. If the dialog refuses, the timer clicks cancel so the call can
            // return.
            Action<string> edit = name =>
            {
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    FormCreateQuicklink dialog = Application.OpenForms.OfType<FormCreateQuicklink>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    shownFile = Get<TextBox>(dialog, "m_tbFilepicker").Text;
                    Get<TextBox>(dialog, "m_tbQuicklinkName").Text = name;
                    Get<TextBox>(dialog, "m_tbShowColor").BackColor = Color.Green;
                    Get<Button>(dialog, "m_btnCreateQuicklink").PerformClick();
                    if (dialog.Entry == null) Get<Button>(dialog, "m_btnCancel").PerformClick();
                };
                timer.Start();
                // Tag 0 picks the first link, Alpha.
                m_program.Call("quickButtonEdit_Click", new Button { Tag = 0 }, EventArgs.Empty);
            };
            // Alpha keeps its own name and turns green; renaming it to Beta is refused with one
            // message.
            edit("Alpha");
            edit("Beta");

            // The file box shows only the file name of the link's path.
            Assert.Equal("a.ini", shownFile);
            Assert.Equal(new[] { "A quicklink of this name exists already." }, m_program.Messages);
            Assert.Equal(new object[] { "Alpha", Color.Green.ToArgb(), "Beta" }, new object[] { links[0].title, links[0].colorARGB, links[1].title });
            // Each accepted edit saves QuickBoardSave.xml to Path_QB_Settings.
            Assert.Contains("<title>Alpha</title>", File.ReadAllText(Path.Combine(m_strTemp, "QuickBoardSave.xml")));
        }

        [Fact]
        public void LabelFormatIsDeletedAfterAsking()
        {
            // Opening the print page fills the label list. A new file is written to the label
            // folder, and FillLabelList selects it.
            m_program.Call("tsButtonPrintLabels_Click", null, EventArgs.Empty);
            string file = Path.Combine(Configuration.Instance.PathLabelFiles, "B 1x1.xml");
            FormLabelFormat.WriteLabelFile(new LabelFormat("B 1x1") { font = "Arial", size = 8, orientation = "portrait" }, file);
            m_program.Call("FillLabelList", file);
            Assert.Equal(file, m_program.Get<ComboBox>("m_cbLabels").SelectedItem);

            // The delete question names the label, is answered Yes, and leaves one label in the
            // list.
            m_program.Call("m_btn_deletePrintfile_Click", null, EventArgs.Empty);

            Assert.False(File.Exists(file));
            Assert.Equal("Do you really want to delete:\n\n\tB 1x1", m_program.Messages.Last());
            Assert.Equal(1, m_program.Get<ComboBox>("m_cbLabels").Items.Count);
            Tabs.SelectedIndex = 0;
        }
    }
}
