/*
 * Checks the main window's handlers one at a time. Each test builds a fresh Main over the empty
 * settings key that FormDriver's constructor leaves behind. The tests cover startup defaults,
 * dropping files into the queue, removing and clearing entries, the output folder dialog, the
 * option menus and how they are saved, Exit during and outside a run, the About box, and hiding to
 * the tray. Handlers are invoked by reflection with the sender and arguments their events would
 * pass. Modal dialogs are answered by Answering's timer, so no test waits on a user. Settings are
 * read back from the registry after each step that should write them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VideoToDroid.Tests
{
    public class MainTests : FormDriver
    {
        [Fact]
        public void Start_WithNoKey_ShowsReadyAndChecksTheDefaults()
        {
            using (Main m = new Main())
            {
                Assert.Equal("Ready.", Field<ToolStripStatusLabel>(m, "txtStatus").Text);
                Assert.True(Field<NotifyIcon>(m, "ntfyMin").Visible);
                // The menu bar is expected to have exactly three top-level items.
                Assert.Equal(3, Field<MenuStrip>(m, "menuStrip1").Items.Count);
                // These five items are checked by default; the options test later unchecks each
                // one by choosing another item in its place.
                foreach (string sItem in new[] { "maxToolStripMenuItem", "kbpsToolStripMenuItem2", "kbpsToolStripMenuItem11", "toolStripMenuItem9", "useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem" })
                    Assert.True(Field<ToolStripMenuItem>(m, sItem).Checked, sItem);
                Assert.False(Field<ToolStripMenuItem>(m, "toolStripMenuItem3").Checked);
                // Building the form must not write the settings key; the constructor of FormDriver
                // deleted it, so it is still absent here.
                Assert.Null(SettingsKey());
            }
        }

        [Fact]
        public void DropFiles_ListsEachOnceAndRefusesOtherData()
        {
            using (Main m = new Main())
            {
                DataObject dFiles = new DataObject(DataFormats.FileDrop, new[] { "/v/a.avi", "/v/b.avi" });
                DragEventArgs eFiles = new DragEventArgs(dFiles, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                // File-drop data is accepted with the All effect, while plain text below is
                // refused with None.
                Call(m, "lstFiles_DragEnter", m, eFiles);
                Assert.Equal(DragDropEffects.All, eFiles.Effect);

                DragEventArgs eText = new DragEventArgs(new DataObject(DataFormats.Text, "text"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                Call(m, "lstFiles_DragEnter", m, eText);
                Assert.Equal(DragDropEffects.None, eText.Effect);

                // Dropping the same two paths twice must still list each path once, in drop order.
                Call(m, "lstFiles_DragDrop", m, eFiles);
                Call(m, "lstFiles_DragDrop", m, eFiles);
                Assert.Equal(new object[] { "/v/a.avi", "/v/b.avi" }, Field<ListBox>(m, "lstFiles").Items.Cast<object>());
            }
        }

        [Fact]
        public void DoubleClick_RemovesTheSelectedEntry()
        {
            using (Main m = new Main())
            {
                ListBox lst = Field<ListBox>(m, "lstFiles");
                lst.Items.AddRange(new object[] { "/v/a.avi", "/v/b.avi", "/v/c.avi" });
                // With entry 1 selected, a double-click removes "/v/b.avi" and leaves the entries
                // on either side in their order.
                lst.SelectedIndex = 1;
                Call(m, "lstFiles_MouseDoubleClick", m, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.Equal(new object[] { "/v/a.avi", "/v/c.avi" }, lst.Items.Cast<object>());
            }
        }

        [Fact]
        public void ClearList_EmptiesTheQueue()
        {
            using (Main m = new Main())
            {
                ListBox lst = Field<ListBox>(m, "lstFiles");
                lst.Items.AddRange(new object[] { "/v/a.avi", "/v/b.avi" });
                Click(m, "btnClear_Click");
                Assert.Empty(lst.Items);
            }
        }

        [Fact]
        public void SetOutputFolder_TakesTheChosenFolderAndKeepsItOnCancel()
        {
            // Mono's folder dialog finds folders below the home folder, which is the tests' own.
            string sChosen = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "out")).FullName;
            using (Main m = new Main())
            {
                // Cancel must leave the field at its earlier value, which is not the folder the
                // test creates.
                Answering(f => "Cancel", () => Click(m, "setoutputFolderToolStripMenuItem_Click"));
                string sBefore = Field<string>(m, "sOurOutputDir");
                Assert.NotEqual(sChosen, sBefore);

                // Mono's dialog holds its folder tree in a TreeView whose own type has a
                // SelectedPath property. Setting that property by reflection chooses the folder
                // before OK is clicked.
                Answering(f =>
                {
                    foreach (Control c in f.Controls)
                        if (c is TreeView) c.GetType().GetProperty("SelectedPath").SetValue(c, sChosen);
                    return "OK";
                }, () => Click(m, "setoutputFolderToolStripMenuItem_Click"));
                Assert.Equal(sChosen, Field<string>(m, "sOurOutputDir"));
                // The chosen folder is saved to OutputPath at once, not only on exit.
                Assert.Equal(sChosen, SettingsKey().GetValue("OutputPath"));
            }
        }

        [Fact]
        public void Options_CheckOneItemAloneSaveAtOnceAndAreReadBack()
        {
            using (Main m = new Main())
            {
                // Three options are chosen through their handlers and two through PerformClick, so
                // the last two also run whatever is wired to their Click events.
                Click(m, "toolStripMenuItem5_Click");
                Click(m, "kbpsToolStripMenuItem5_Click");
                Click(m, "kbpsToolStripMenuItem12_Click");
                Field<ToolStripMenuItem>(m, "toolStripMenuItem8").PerformClick();
                Field<ToolStripMenuItem>(m, "useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem").PerformClick();
                Assert.False(Field<ToolStripMenuItem>(m, "maxToolStripMenuItem").Checked);
                Assert.False(Field<ToolStripMenuItem>(m, "kbpsToolStripMenuItem2").Checked);
                Assert.False(Field<ToolStripMenuItem>(m, "kbpsToolStripMenuItem11").Checked);
                Assert.False(Field<ToolStripMenuItem>(m, "toolStripMenuItem9").Checked);
            }
            // The values are stored as strings, including "False", and are read after the first
            // form is disposed.
            Assert.Equal(new object[] { "70", "800", "64", "2", "False" }, new[] { "VideoSize", "VideoBitrate", "AudioBitrate", "AudioChannels", "UseWORDAlignment" }.Select(s => SettingsKey().GetValue(s)));
            // A second form must read the saved choices back and check the matching items.
            using (Main m = new Main())
            {
                foreach (string sItem in new[] { "toolStripMenuItem5", "kbpsToolStripMenuItem5", "kbpsToolStripMenuItem12", "toolStripMenuItem8" })
                    Assert.True(Field<ToolStripMenuItem>(m, sItem).Checked, sItem);
                Assert.False(Field<ToolStripMenuItem>(m, "useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem").Checked);

                // Choosing the other channel item unchecks the previous one and saves "1" straight
                // away.
                Field<ToolStripMenuItem>(m, "toolStripMenuItem9").PerformClick();
                Assert.False(Field<ToolStripMenuItem>(m, "toolStripMenuItem8").Checked);
                Assert.Equal("1", SettingsKey().GetValue("AudioChannels"));
            }
        }

        [Fact]
        public void Exit_ClosesAndSaves_ButDuringARunOnlyAsksToAbort()
        {
            using (Main m = new Main())
            {
                // The form is shown so that Exit has a live window to close. Setting bRunning
                // pretends a conversion is under way.
                m.Show();
                SetField(m, "bRunning", true);
                // During a run, Exit only asks "Stop Conversion?". A Yes sets bWantStop but leaves
                // the window open and saves nothing.
                Assert.Equal(new[] { "Stop Conversion?" }, Answering(f => "Yes", () => Click(m, "exitToolStripMenuItem_Click")));
                Assert.True(Field<bool>(m, "bWantStop"));
                Assert.True(m.Visible);
                Assert.Null(SettingsKey());

                // Outside a run, Exit disposes the form and saves the defaults: the desktop as
                // output folder, "100" and "True".
                SetField(m, "bRunning", false);
                Click(m, "exitToolStripMenuItem_Click");
                Assert.True(m.IsDisposed);
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), SettingsKey().GetValue("OutputPath"));
                Assert.Equal("100", SettingsKey().GetValue("VideoSize"));
                Assert.Equal("True", SettingsKey().GetValue("UseWORDAlignment"));
            }
        }

        [Fact]
        public void About_OpensAndOkClosesIt()
        {
            using (Main m = new Main())
            {
                // The About box is the only dialog opened, and its OK button closes it.
                Assert.Equal(new[] { "About VideoToDroid" }, Answering(f => "OK", () => Click(m, "aboutToolStripMenuItem_Click")));
            }
        }

        [Fact]
        public void Minimize_HidesTheWindowAndTheTrayIconBringsItBack()
        {
            using (Main m = new Main())
            {
                m.Show();
                // Pending messages are handled so the window is really shown before it is
                // minimized.
                Application.DoEvents();
                m.WindowState = FormWindowState.Minimized;
                // Waits up to 100 × 20 ms, that is two seconds, for the window to hide itself
                // after minimizing.
                for (int i = 0; i < 100 && m.Visible; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.False(m.Visible);
                // A double-click on the tray icon must bring the window back in Normal state after
                // about half a second (25 × 20 ms).
                Call(m, "ntfyMin_MouseDoubleClick", m, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                for (int i = 0; i < 25; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.True(m.Visible);
                Assert.Equal(FormWindowState.Normal, m.WindowState);
            }
        }
    }
}
