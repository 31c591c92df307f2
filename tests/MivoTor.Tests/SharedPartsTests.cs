/*
 * Tests the singletons the program shares (the configuration, the box wrapper and the update
 * handler) inside the "Program" collection, which gives every test the same fixture and form. Each
 * test changes global state and puts it back before it ends, because the other tests in the
 * collection see the same instances. It reloads the configuration from the startup path, resets
 * the box with SetBox, and deletes the unpacked update files. The update test reaches an SFTP
 * server on localhost port 2222 with the credentials that the fixture configuration holds.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Encoder;
using IEPBHandling;
using Renci.SshNet;
using Settings;
using UpdateHandling;
using Xunit;

namespace MivoTor.Tests
{
    /// <summary>
    /// The parts the program shares as singletons: configuration, box and updates.
    /// </summary>
    [Collection("Program")]
    public class SharedPartsTests
    {
        /// <summary>
        /// The collection fixture gives access to the running form, the messages it has shown, and
        /// its private members.
        /// </summary>
        private readonly ProgramFixture m_program;

        public SharedPartsTests(ProgramFixture program)
        {
            m_program = program;
        }

        [Fact]
        public void ConfigurationIsReadAndWrittenBack()
        {
            // A unique temp folder means init never reads a Config.xml left behind by another run.
            string folder = Path.Combine(Path.GetTempPath(), "mivotor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The empty Logfile element is removed from the copy, so the assertion below shows
            // that serialize writes it back with the directory that was set.
            File.WriteAllText(Path.Combine(folder, "Config.xml"), File.ReadAllText(Path.Combine(ProgramFixture.Folder, "Config.xml")).Replace("<Logfile dir=\"\" />", ""));
            string error;

            Assert.True(Configuration.Instance.init(folder, out error), error);
            // The expected host and credentials match the server the update test connects to.
            Assert.Equal(new object[] { 0x0403, 0x6001, "IEPB", "mivoupdate", "Upd4te-Box", "localhost:2222" }, new object[] { Configuration.Instance.IEPBVendorID,
                Configuration.Instance.IEPBProductID, Configuration.Instance.BoxDescription, Configuration.Instance.UpdateUser, Configuration.Instance.UpdatePWD, Configuration.Instance.UpdateHost });
            Assert.Equal(new[] { "deu", "eng" }, Configuration.Instance.Languages.Select(l => l.Short));
            Assert.Equal(Path.Combine(folder, "MivoTor_deu.chm"), Configuration.Instance.getHelpFile("deu"));
            // "fra" is not one of the configured languages, so the help file for "eng" is expected
            // instead.
            Assert.Equal(Path.Combine(folder, "MivoTor_eng.chm"), Configuration.Instance.getHelpFile("fra"));
            Assert.Equal(Path.Combine(folder, "Labels", "A4 3x8.xml"), Configuration.Instance.DefaultLabelDefinition);
            Configuration.Instance.LanguageShort = "deu";
            Configuration.Instance.LogDir = "/var/log/encoders";
            Configuration.Instance.serialize();
            string written = File.ReadAllText(Path.Combine(folder, "Config.xml"));

            // The written text was already captured, so the configuration is reloaded from the
            // startup path at once to keep later tests off the temp folder.
            Assert.True(Configuration.Instance.init(System.Windows.Forms.Application.StartupPath, out error), error);
            Assert.Contains("lang=\"deu\"", written);
            Assert.Contains("<Logfile dir=\"/var/log/encoders\" />", written);
            // A Config.xml holding only the root element must make init fail and fill in the
            // error.
            File.WriteAllText(Path.Combine(folder, "Config.xml"), "<settings lang=\"eng\" />");
            Assert.False(Configuration.Instance.init(folder, out error));
            Assert.NotNull(error);
            // Reloads the startup-path configuration after the failed init, before the temp folder
            // is removed.
            Configuration.Instance.init(System.Windows.Forms.Application.StartupPath, out error);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void BoxWritesOnlyWhatIsHandedIn()
        {
            ProgramFixture.SetBox("ITD2P.2,V1.00,2048,2048,20200101,1,1,1");
            IEncoder encoder = IEPBWrapper.Instance.GetEncoder();
            Assert.Equal(new[] { "ITD2P.2", "4711", "02405-0001" }, new[] { encoder.DeviceName, encoder.SerialNumber, encoder.ArticleNumber });
            // Holds one counter per step index, 0 to 3, raised by the DataWritten handler.
            int[] steps = new int[4];
            IEPBWrapper.DataWritten count = (step, message) => steps[step]++;
            IEPBWrapper.Instance.OnDataWritten += count;
            // the window shows the steps of its own writes only
            System.Reflection.FieldInfo quickboard = ProgramFixture.Field(m_program.Form, "_qbOn");
            // The window reports only the steps of its own writes, so this private field is set
            // before the write.
            quickboard.SetValue(m_program.Form, true);

            // Only the third, fourth and sixth fields of elabel are expected to change; the other
            // fields must stay as SetBox left them.
            bool written = IEPBWrapper.Instance.WriteData(encoder, false, null, 0, "000500", 0);

            // The handler is removed before the assertions, so a failing assertion cannot leave it
            // attached to the shared wrapper.
            IEPBWrapper.Instance.OnDataWritten -= count;
            Assert.True(written);
            Assert.Equal(new[] { 0, 1, 1, 1 }, steps);
            Assert.Equal("ITD2P.2,V1.00,500,500,20200101,0,1,1", ProgramFixture.BoxValue("elabel"));
            SensorPosition position = IEPBWrapper.Instance.GetPosition(500, false);
            // 256 impulses at a resolution of 500 give 256 / 500 × 360 = 184.32 degrees.
            Assert.Equal(new object[] { 256, 500, 184.32 }, new object[] { position.getImpuls(), position.getResolution(), position.getPositionInDegree() });
            // With the flag set the count is 244, and 244 + 256 is the resolution of 500.
            Assert.Equal(244, IEPBWrapper.Instance.GetPosition(500, true).getImpuls());
            ProgramFixture.SetBox(ProgramFixture.ITD2P);
        }

        [Fact]
        public void SilentBoxLeavesTheEncoderDisconnected()
        {
            TabControl tabs = m_program.Get<TabControl>("m_tablessTabControl");
            ProgramFixture.SetBox(ProgramFixture.ITD2P);
            // Changing answers=1 to answers=0 in BoxState.txt makes the box silent, so the
            // watchdog does not start and the form switches to tab 4 within 5 s.
            File.WriteAllText(Path.Combine(ProgramFixture.Folder, "BoxState.txt"), File.ReadAllText(Path.Combine(ProgramFixture.Folder, "BoxState.txt")).Replace("answers=1", "answers=0"));

            Assert.False(IEPBWrapper.Instance.StartWatchDog());
            Assert.True(ProgramFixture.WaitFor(() => tabs.SelectedIndex == 4, 5000));
            Assert.Null(IEPBWrapper.Instance.GetEncoder());

            // Resetting the box lets the watchdog start again, and the form must leave tab 4
            // within 10 s.
            ProgramFixture.SetBox(ProgramFixture.ITD2P);
            Assert.True(IEPBWrapper.Instance.StartWatchDog());
            Assert.True(ProgramFixture.WaitFor(() => tabs.SelectedIndex != 4, 10000));
        }

        [Fact]
        public void UpdateIsLoadedFromTheServerAndUnpacked()
        {
            // prepareUpdate unpacks into the worker folder under this path and records applied
            // zips in updates.log there.
            string update = Path.Combine(System.Windows.Forms.Application.StartupPath, "update");
            string patch = Path.Combine(Path.GetTempPath(), "patch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(patch, "docs"));
            File.WriteAllText(Path.Combine(patch, "docs", "manual.txt"), "manual 1");
            // The two zips differ only in the manual text, so the unpacked file shows which zip
            // was applied last.
            new LorsavoZip().zipFolder(patch, patch + "1.zip");
            File.WriteAllText(Path.Combine(patch, "docs", "manual.txt"), "manual 2");
            new LorsavoZip().zipFolder(patch, patch + "2.zip");
            using (SftpClient server = new SftpClient("localhost", 2222, "mivoupdate", "Upd4te-Box"))
            {
                server.Connect();
                if (!server.Exists("updates")) server.CreateDirectory("updates");
                string name = Path.GetFileName(patch);
                // versions.txt names both zips with the second one last, and the test expects the
                // second one's contents to win.
                using (Stream list = new MemoryStream(System.Text.Encoding.ASCII.GetBytes("// patches\r\n" + name + "1.zip // docs\r\n" + name + "2.zip\r\n")))
                    server.UploadFile(list, "updates/versions.txt");
                foreach (string zipName in new[] { name + "1.zip", name + "2.zip" })
                    using (Stream zip = File.OpenRead(Path.Combine(Path.GetTempPath(), zipName)))
                        server.UploadFile(zip, "updates/" + zipName);
            }

            // Instance is set to null and then used at once, so its getter must create a fresh
            // handler that checks the server again.
            UpdateHandler.Instance = null;
            UpdateHandler.Instance.init();
            // UpdateAvailable stays null until the check finishes, so the test polls for up to 15
            // s.
            Assert.True(ProgramFixture.WaitFor(() => UpdateHandler.Instance.UpdateAvailable.HasValue, 15000));
            Assert.True(UpdateHandler.Instance.UpdateAvailable);
            Assert.True(UpdateHandler.Instance.prepareUpdate());

            Assert.Equal("manual 2", File.ReadAllText(Path.Combine(update, "worker", "docs", "manual.txt")));
            Assert.Contains(Path.GetFileName(patch) + "2.zip", File.ReadAllText(Path.Combine(update, "updates.log")));
            UpdateHandler.Instance = null;
            UpdateHandler.Instance.init();
            Assert.True(ProgramFixture.WaitFor(() => UpdateHandler.Instance.UpdateAvailable.HasValue, 15000));
            // After the update has been applied, a fresh check must find nothing newer.
            Assert.False(UpdateHandler.Instance.UpdateAvailable);

            // Nothing is expected to listen on port 1, so the state stays unknown and the menu
            // click reports that as its last message.
            Configuration.Instance.UpdateHost = "localhost:1";
            UpdateHandler.Instance = null;
            UpdateHandler.Instance.init();
            m_program.Call("updateToolStripMenuItem_Click", null, EventArgs.Empty);
            string error;
            // Reloading the configuration undoes the changed update host before the assertion can
            // fail.
            Configuration.Instance.init(System.Windows.Forms.Application.StartupPath, out error);
            Assert.Equal(new[] { "The update state is unknown." }, m_program.Messages.Skip(m_program.Messages.Count - 1));
            // Removing the worker folder keeps the next run from starting with files that are
            // already unpacked.
            Directory.Delete(Path.Combine(update, "worker"), true);
        }
    }
}
