/*
 * Runs a window that queues video file paths, converts each one in turn with FFMPEG.ConvertVideo
 * and moves the matching _[V2D].mp4 file into an output folder. The options for video size, video
 * bitrate, audio bitrate, audio channels and WORD alignment are held as checked menu items and
 * stored as strings under HKCU\Software\VideoToDroid. btnGo_Click walks the list on the UI thread
 * and calls GoConvertIndex for each entry. GoConvertIndex hands the conversion and the move to
 * worker calls through ConvertAndWait and MoveAndWait. Those pass their arguments through the
 * shared fields sCurrentFile and sCurrentParams, and pump messages while they wait, so menu, close
 * and button events still arrive mid-run; bRunning and bWantStop let those handlers ask for a stop
 * that takes effect after the current video. Settings are read once after InitializeComponent and
 * written back on each option change, before each run and on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VideoToDroid {
    /// <summary>
    /// The form holds both the queue and the settings: lstFiles stores full paths as strings, and
    /// the menu check marks are the only in-memory copy of the options.
    /// </summary>
    public class Main : Form {
        /// <summary>
        /// Destination folder for moved files; GoConvertIndex appends a backslash and the file name
        /// to it. LoadSettings sets it to the desktop path before reading the registry, so it falls
        /// back to the desktop when no stored path exists.
        /// </summary>
        string sOurOutputDir = String.Empty;

        /// <summary>
        /// Argument slots for the parameterless worker methods. ConvertAndWait and MoveAndWait set
        /// them just before starting Thread_DoConversion or Thread_DoMove, which read them on the
        /// other thread. sCurrentFile is the source path for both, and sCurrentParams is used only
        /// as the move destination.
        /// </summary>
        string sCurrentFile;
        string sCurrentParams;

        /// <summary>
        /// Designer container that owns ntfyMin, which is created with it, so Dispose releases the
        /// tray icon through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel txtStatus;
        private System.Windows.Forms.ListBox lstFiles;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem applicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon ntfyMin;
        private System.Windows.Forms.ToolStripMenuItem otherToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem videoSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem maxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem videoBitrateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem audioBitrateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem kbpsToolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem audiochannelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setoutputFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;

        public Main()
        {
            // InitializeComponent must come first because LoadSettings sets Checked on menu items
            // that InitializeComponent creates.
            InitializeComponent();
            LoadSettings();
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During a run the window stays open and, as with Exit, only asks to abort.
            if (bRunning)
            {
                e.Cancel = true;
                exitToolStripMenuItem_Click(sender, e);
                return;
            }
            // Reached only when no run is active, so every close that goes through stores the
            // output folder and options.
            SaveSettings();
        }

        /// <summary>
        /// Copies the stored options into menu check marks. In each group, only the default item is
        /// tested with a GetValue fallback equal to its own value, so a missing value selects that
        /// item; the other items fall back to String.Empty and stay unchecked. For example, with no
        /// VideoBitrate value the 1200 test gets "1200" back and checks 1200 kbps, while the 1500
        /// test compares "" and fails. Any exception ends reading silently and keeps the items set
        /// so far.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                // Set before the registry lookup so the desktop stays the folder both when the key
                // is absent and when OutputPath is missing.
                sOurOutputDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
                rk = rk.OpenSubKey("Software\\VideoToDroid");

                // A missing key means nothing was saved yet: check each group's default (Max, 1200
                // kbps, 96 kbps, one channel, WORD alignment on) and keep the desktop folder.
                if (rk == null)
                {
                    maxToolStripMenuItem.Checked = true;
                    kbpsToolStripMenuItem2.Checked = true;
                    kbpsToolStripMenuItem11.Checked = true;
                    toolStripMenuItem9.Checked = true;
                    useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem.Checked = true;
                    return;
                }

                // A stored OutputPath replaces the desktop default.
                sOurOutputDir = rk.GetValue("OutputPath", sOurOutputDir).ToString();

                if (rk.GetValue("VideoSize", "100").ToString() == "100") maxToolStripMenuItem.Checked = true;
                if (rk.GetValue("VideoSize", String.Empty).ToString() == "90") toolStripMenuItem3.Checked = true;
                if (rk.GetValue("VideoSize", String.Empty).ToString() == "80") toolStripMenuItem4.Checked = true;
                if (rk.GetValue("VideoSize", String.Empty).ToString() == "70") toolStripMenuItem5.Checked = true;
                if (rk.GetValue("VideoSize", String.Empty).ToString() == "60") toolStripMenuItem6.Checked = true;
                if (rk.GetValue("VideoSize", String.Empty).ToString() == "50") toolStripMenuItem7.Checked = true;

                if (rk.GetValue("VideoBitrate", String.Empty).ToString() == "1500") kbpsToolStripMenuItem.Checked = true;
                if (rk.GetValue("VideoBitrate", String.Empty).ToString() == "1350") kbpsToolStripMenuItem1.Checked = true;
                if (rk.GetValue("VideoBitrate", "1200").ToString() == "1200") kbpsToolStripMenuItem2.Checked = true;
                if (rk.GetValue("VideoBitrate", String.Empty).ToString() == "1000") kbpsToolStripMenuItem3.Checked = true;
                if (rk.GetValue("VideoBitrate", String.Empty).ToString() == "900") kbpsToolStripMenuItem4.Checked = true;
                if (rk.GetValue("VideoBitrate", String.Empty).ToString() == "800") kbpsToolStripMenuItem5.Checked = true;
                if (rk.GetValue("VideoBitrate", String.Empty).ToString() == "700") kbpsToolStripMenuItem6.Checked = true;
                if (rk.GetValue("VideoBitrate", String.Empty).ToString() == "600") kbpsToolStripMenuItem7.Checked = true;
                if (rk.GetValue("VideoBitrate", String.Empty).ToString() == "500") kbpsToolStripMenuItem8.Checked = true;

                if (rk.GetValue("AudioBitrate", String.Empty).ToString() == "160") kbpsToolStripMenuItem9.Checked = true;
                if (rk.GetValue("AudioBitrate", String.Empty).ToString() == "128") kbpsToolStripMenuItem10.Checked = true;
                if (rk.GetValue("AudioBitrate", "96").ToString() == "96") kbpsToolStripMenuItem11.Checked = true;
                if (rk.GetValue("AudioBitrate", String.Empty).ToString() == "64") kbpsToolStripMenuItem12.Checked = true;

                if (rk.GetValue("AudioChannels", String.Empty).ToString() == "2") toolStripMenuItem8.Checked = true;
                if (rk.GetValue("AudioChannels", "1").ToString() == "1") toolStripMenuItem9.Checked = true;

                // Stored as the text "True" or "False"; only an exact "True" or a missing value
                // checks the item, because the designer leaves it unchecked.
                if (rk.GetValue("UseWORDAlignment", "True").ToString() == "True") useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem.Checked = true;


            }
            catch { }
        }

        /// <summary>
        /// Writes each option group as a string value. The click handlers below check one item and
        /// uncheck the others in its group, so that item's value is what gets stored for the group;
        /// the alignment flag is written as True or False in every case. Called from every option
        /// handler, the folder picker, btnGo_Click and Main_FormClosing.
        /// </summary>
        private void SaveSettings()
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            rk = rk.OpenSubKey("Software", true);
            RegistryKey rkSoftware = rk;
            // CreateSubKey also opens an existing key, so this runs on every save. Its handle is
            // closed and the key is reopened for writing below.
            try { rk.CreateSubKey("VideoToDroid").Close(); } catch { }
            // rkSoftware is closed only after this reopen, because until then rk still refers to
            // that Software key.
            rk = rk.OpenSubKey("VideoToDroid", true);
            rkSoftware.Close();

            rk.SetValue("OutputPath", sOurOutputDir, RegistryValueKind.String);

            if (maxToolStripMenuItem.Checked) rk.SetValue("VideoSize", "100", RegistryValueKind.String);
            if (toolStripMenuItem3.Checked) rk.SetValue("VideoSize", "90", RegistryValueKind.String);
            if (toolStripMenuItem4.Checked) rk.SetValue("VideoSize", "80", RegistryValueKind.String);
            if (toolStripMenuItem5.Checked) rk.SetValue("VideoSize", "70", RegistryValueKind.String);
            if (toolStripMenuItem6.Checked) rk.SetValue("VideoSize", "60", RegistryValueKind.String);
            if (toolStripMenuItem7.Checked) rk.SetValue("VideoSize", "50", RegistryValueKind.String);

            if (kbpsToolStripMenuItem.Checked) rk.SetValue("VideoBitrate", "1500", RegistryValueKind.String);
            if (kbpsToolStripMenuItem1.Checked) rk.SetValue("VideoBitrate", "1350", RegistryValueKind.String);
            if (kbpsToolStripMenuItem2.Checked) rk.SetValue("VideoBitrate", "1200", RegistryValueKind.String);
            if (kbpsToolStripMenuItem3.Checked) rk.SetValue("VideoBitrate", "1000", RegistryValueKind.String);
            if (kbpsToolStripMenuItem4.Checked) rk.SetValue("VideoBitrate", "900", RegistryValueKind.String);
            if (kbpsToolStripMenuItem5.Checked) rk.SetValue("VideoBitrate", "800", RegistryValueKind.String);
            if (kbpsToolStripMenuItem6.Checked) rk.SetValue("VideoBitrate", "700", RegistryValueKind.String);
            if (kbpsToolStripMenuItem7.Checked) rk.SetValue("VideoBitrate", "600", RegistryValueKind.String);
            if (kbpsToolStripMenuItem8.Checked) rk.SetValue("VideoBitrate", "500", RegistryValueKind.String);

            if (kbpsToolStripMenuItem9.Checked) rk.SetValue("AudioBitrate", "160", RegistryValueKind.String);
            if (kbpsToolStripMenuItem10.Checked) rk.SetValue("AudioBitrate", "128", RegistryValueKind.String);
            if (kbpsToolStripMenuItem11.Checked) rk.SetValue("AudioBitrate", "96", RegistryValueKind.String);
            if (kbpsToolStripMenuItem12.Checked) rk.SetValue("AudioBitrate", "64", RegistryValueKind.String);

            if (toolStripMenuItem8.Checked) rk.SetValue("AudioChannels", "2", RegistryValueKind.String);
            if (toolStripMenuItem9.Checked) rk.SetValue("AudioChannels", "1", RegistryValueKind.String);

            if (useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem.Checked) rk.SetValue("UseWORDAlignment", "True", RegistryValueKind.String);
            else rk.SetValue("UseWORDAlignment", "False", RegistryValueKind.String);
            rk.Close();
        }

        private void Main_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing hides the form, which also drops it from the taskbar. The tray icon
            // ntfyMin is visible from startup and is the way back, through
            // ntfyMin_MouseDoubleClick.
            if (WindowState == FormWindowState.Minimized)
                Hide();
        }

        /// <summary>
        /// Show comes first because the form was hidden on minimize; restoring the window state
        /// alone would leave it invisible. Under Mono, Show raises SizeChanged while the window is
        /// still minimized, so Main_SizeChanged is left out until Show has returned.
        /// </summary>
        private void ntfyMin_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.SizeChanged -= this.Main_SizeChanged;
            this.Show();
            this.SizeChanged += this.Main_SizeChanged;
            Activate();
            WindowState = FormWindowState.Normal;
        }

        private void lstFiles_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect. Other drag data keeps the default None, so DragDrop
            // is not raised for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }	
        }

        private void lstFiles_DragDrop(object sender, DragEventArgs e)
        {
            // Adds each dropped path once, because Contains compares the exact strings. Drops can
            // arrive while a run is pumping messages; entries appended then are still reached,
            // because btnGo_Click reads Items.Count again on every pass.
            string[] sFiles = (string[])e.Data.GetData(DataFormats.FileDrop);

            foreach (string s in sFiles)
            {
                if (!lstFiles.Items.Contains(s)) lstFiles.Items.Add(s);

            }
        }

        private void lstFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Removes the selected entry, which a double-click has just selected.
            if (lstFiles.SelectedItems.Count > 0) lstFiles.Items.RemoveAt(lstFiles.SelectedIndices[0]);
        }

        private void setoutputFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowser fb = new FolderBrowser();
            fb.Title = "Select an output folder for converted videos...";
            fb.Flags = BrowseFlags.BIF_EDITBOX | BrowseFlags.BIF_NEWDIALOGSTYLE | BrowseFlags.BIF_STATUSTEXT;
            // The folder is accepted only on OK with a trimmed path that is not blank and names an
            // existing directory. It is then stored at once, so it survives even if the form later
            // fails to save on close.
            if (fb.ShowDialog() == DialogResult.OK && fb.DirectoryPath.Trim() != "" && Directory.Exists(fb.DirectoryPath.Trim()))
            {
                sOurOutputDir = fb.DirectoryPath.Trim();
                SaveSettings();
            }

        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // While a run is active this does not close. A Yes, where No is the default button,
            // sets bWantStop, which btnGo_Click checks after the current item's conversion and
            // move finish. It also disables btnGo so the stop request cannot be clicked back.
            // Main_FormClosing routes here as well.
            if (bRunning)
            {
                if (MessageBox.Show("Conversion process is currently running.\r\n\r\nWould you like to abort it?", "Stop Conversion?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    bWantStop = true;
                    btnGo.Enabled = false;
                    btnGo.Text = "Aborting After This Video";
                }
            }
            else
                Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstFiles.Items.Clear();
        }

        /// <summary>
        /// True from the start of btnGo_Click's loop until it returns. The exit item, the close
        /// handler and a second Go click read it, which can happen because the message pumping in
        /// ConvertAndWait and MoveAndWait lets those events run during the loop.
        /// </summary>
        bool bRunning = false;
        /// <summary>
        /// A stop request set by the Go button or the exit path and polled by btnGo_Click only
        /// between items.
        /// </summary>
        bool bWantStop = false;

        /// <summary>
        /// Processes the queue in order on the UI thread. A click during a run comes back in here
        /// through the pumped message loop and only requests a stop. Otherwise the method requires
        /// an output folder and a non-empty list, saves the settings so the stored options match
        /// the menu, and converts items until one fails, a stop is seen or the list ends.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            if (bRunning)
            {
                bWantStop = true;
                btnGo.Enabled = false;
                btnGo.Text = "Aborting After This Video";
                return;
            }

            // Returns before the settings are saved and before bRunning is set, so nothing needs
            // undoing.
            if (sOurOutputDir == String.Empty) {
                MessageBox.Show("You must first set an output folder to move converted video files to.", "Not Configured", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (lstFiles.Items.Count == 0)
            {
                MessageBox.Show("The list of videos is empty, so there is nothing for VideoToDroid to convert.", "Nothing To Do", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            SaveSettings();

            bRunning = true;
            bWantStop = false;
            // btnGo stays enabled during the run so the same button serves as Stop.
            btnGo.Enabled = true;
            btnGo.Text = "&Stop Processing Queue";

            // Items.Count is read on every pass, so entries dropped during the run are processed,
            // and removed entries shift later ones to lower indices.
            for (int i = 0; i < lstFiles.Items.Count; i++)
            {
                if (!GoConvertIndex(i))
                {
                    // The try guards the Items[i] read in the message text, which throws when
                    // entries were removed during the conversion so that index i no longer exists.
                    // The catch then shows a message without the file name.
                    try
                    {
                        if (MessageBox.Show("There was a problem converting:\r\n\r\n\t" + lstFiles.Items[i].ToString() + "\r\n\r\nPlease check that the file exists and any status messages displayed at\r\nthe bottom of VideoToDroid for details.\r\n\r\nWould you like to clear the completed items?", "Error Converting Video", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            // Clears only the i entries before the failed one and leaves the
                            // failed entry at the top; a failure at i = 3 removes the first three
                            // entries.
                            if (i > 0)
                            {
                                for (int j = 0; j < i; j++)
                                    lstFiles.Items.RemoveAt(0);
                            }
                        }
                    }
                    catch
                    {
                        if (MessageBox.Show("There was a problem converting a queued item because it was removed from the queue\r\nduring the conversion process.\r\n\r\nWould you like to clear the completed items?", "Error Converting Video", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            if (i > 0)
                            {
                                // The list may now hold fewer than i entries.
                                for (int j = 0; j < i && lstFiles.Items.Count > 0; j++)
                                    lstFiles.Items.RemoveAt(0);
                            }
                        }
                    }
                    // Every way out of a run restores the same idle state: both flags cleared and
                    // the button enabled and relabelled.
                    bRunning = false;
                    bWantStop = false;
                    btnGo.Enabled = true;
                    btnGo.Text = "&Process Queue";
                    return;
                }
                else
                {
                    // The stop request is seen only here, between items, so a video in progress
                    // finishes its conversion and move before the run stops.
                    if (bWantStop)
                    {
                        if (MessageBox.Show("Process has been aborted.\r\n\r\nWould you like to clear the completed items?", "Conversion Aborted", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            // Item i finished before the stop was seen, so i + 1 items are
                            // removed, or as many as the list still holds. Stopping after i = 2
                            // clears three entries.
                            for (int j = 0; j <= i && lstFiles.Items.Count > 0; j++)
                                lstFiles.Items.RemoveAt(0);
                        }
                        bRunning = false;
                        bWantStop = false;
                        btnGo.Enabled = true;
                        btnGo.Text = "&Process Queue";
                        return;
                    }
                }
            }

            // Reached only when the loop passed the last entry without a failure or a stop.
            bRunning = false;
            bWantStop = false;
            btnGo.Enabled = true;
            btnGo.Text = "&Process Queue";

            if (MessageBox.Show("All video files have been converted.\r\n\r\nWould you like to clear the queue?", "Conversion Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Clears the whole list, including entries that were added and processed during
                // the run.
                lstFiles.Items.Clear();
            }

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About a = new About();
            // Modal, so the main window waits until About closes.
            a.ShowDialog();
        }

        private string TextChop(string sText, string sStart, string sEnd)
        {
            if (!sText.Contains(sStart)) return sText;
            try
            {
                string sRet = sText;

                sRet = sRet.Substring(sRet.IndexOf(sStart) + sStart.Length);
                if (sRet.Contains(sEnd)) sRet = sRet.Substring(0, sRet.IndexOf(sEnd));

                return sRet;
            }
            catch
            {
                return sText;
            }
        }

        private void Thread_DoConversion()
        {
            // Runs on the worker started by ConvertAndWait; its only input is sCurrentFile.
            FFMPEG.ConvertVideo(sCurrentFile);
        }

        /// <summary>
        /// Starts Thread_DoConversion through Async.Do and polls the returned IAsyncResult every 15
        /// ms, calling Application.DoEvents each time so the window repaints and handles clicks
        /// while the conversion runs. The UI thread's priority is lowered for the wait and set back
        /// to Normal once IsCompleted turns true.
        /// </summary>
        private void ConvertAndWait(string sFile)
        {
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
            sCurrentFile = sFile;
            IAsyncResult T = Async.Do(new Dlg(Thread_DoConversion), ReenteranceMode.Bypass);
            while (!T.IsCompleted)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(15);
            }
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Normal;
        }

        private void Thread_DoMove()
        {
            // File.Move throws when the destination file already exists or the source is missing.
            File.Move(sCurrentFile, sCurrentParams);
        }

        /// <summary>
        /// Same wait pattern as ConvertAndWait, with the source and destination paths passed
        /// through the two shared fields.
        /// </summary>
        private void MoveAndWait(string sOrig, string sDest)
        {
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
            sCurrentFile = sOrig;
            sCurrentParams = sDest;
            IAsyncResult T = Async.Do(new Dlg(Thread_DoMove), ReenteranceMode.Bypass);
            while (!T.IsCompleted)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(15);
            }

            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Normal;
        }

        /// <summary>
        /// Converts and moves one queue entry, returning false for a missing file or any caught
        /// exception. iPos records the stage reached: 0 before the existence check, 1 during
        /// conversion, 2 during the move and 3 after. It appears in the status text when an
        /// exception is caught, so "status #2" means the failure came after the move step began.
        /// </summary>
        private bool GoConvertIndex(int iIndex)
        {
            int iPos = 0;
            try
            {
                // Selecting the row shows which entry is in progress. An index past the end of the
                // list throws here and takes the catch path.
                lstFiles.SelectedIndex = iIndex;

                string f = lstFiles.Items[iIndex].ToString();
                if (File.Exists(f))
                {
                    iPos = 1;
                    txtStatus.Text = "Running FFMPEG to convert the video to Droid format...";
                    ConvertAndWait(f);

                    iPos = 2;
                    txtStatus.Text = "Moving the converted video to destination folder...";
                    // The file moved is the source's directory plus <title>_[V2D].mp4, and it
                    // lands in the output folder as <title>.mp4, with both titles taken from
                    // Utils.GetTitleFromFileName. For a source in C:\v whose title is clip and an
                    // output folder D:\out, C:\v\clip_[V2D].mp4 becomes D:\out\clip.mp4.
                    MoveAndWait(new FileInfo(f).DirectoryName + '\\' + Utils.GetTitleFromFileName(f) + "_[V2D].mp4", sOurOutputDir + '\\' + Utils.GetTitleFromFileName(f) + ".mp4");

                    iPos = 3;
                    txtStatus.Text = "Ready.";
                }
                else
                {
                    txtStatus.Text = "ERROR: the file you selected does not exist";
                    return false;
                }
            }
            catch (Exception er)
            {
                // Shows the exception's details, then returns false so btnGo_Click ends the run.
                MessageBox.Show(Errors.GetAllErrorDetails(er), "Exception");
                txtStatus.Text = "ERROR: exception occurred during this process (status #" + iPos.ToString() + ")";
                return false;
            }

            // Lets the status text and selection repaint before the next item starts.
            Application.DoEvents();
            return true;
        }

        /// <summary>
        /// The size items act as radio items: each handler checks its own item, unchecks the other
        /// five and saves at once. Max is stored as "100", and the percentage items as "90" down to
        /// "50".
        /// </summary>
        private void maxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            maxToolStripMenuItem.Checked = true;
            toolStripMenuItem3.Checked = false;
            toolStripMenuItem4.Checked = false;
            toolStripMenuItem5.Checked = false;
            toolStripMenuItem6.Checked = false;
            toolStripMenuItem7.Checked = false;
            SaveSettings();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            maxToolStripMenuItem.Checked = false;
            toolStripMenuItem3.Checked = true;
            toolStripMenuItem4.Checked = false;
            toolStripMenuItem5.Checked = false;
            toolStripMenuItem6.Checked = false;
            toolStripMenuItem7.Checked = false;
            SaveSettings();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            maxToolStripMenuItem.Checked = false;
            toolStripMenuItem3.Checked = false;
            toolStripMenuItem4.Checked = true;
            toolStripMenuItem5.Checked = false;
            toolStripMenuItem6.Checked = false;
            toolStripMenuItem7.Checked = false;
            SaveSettings();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            maxToolStripMenuItem.Checked = false;
            toolStripMenuItem3.Checked = false;
            toolStripMenuItem4.Checked = false;
            toolStripMenuItem5.Checked = true;
            toolStripMenuItem6.Checked = false;
            toolStripMenuItem7.Checked = false;
            SaveSettings();
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            maxToolStripMenuItem.Checked = false;
            toolStripMenuItem3.Checked = false;
            toolStripMenuItem4.Checked = false;
            toolStripMenuItem5.Checked = false;
            toolStripMenuItem6.Checked = true;
            toolStripMenuItem7.Checked = false;
            SaveSettings();
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            maxToolStripMenuItem.Checked = false;
            toolStripMenuItem3.Checked = false;
            toolStripMenuItem4.Checked = false;
            toolStripMenuItem5.Checked = false;
            toolStripMenuItem6.Checked = false;
            toolStripMenuItem7.Checked = true;
            SaveSettings();
        }

        /// <summary>
        /// Same pattern for the nine video bitrate items, stored as "1500" down to "500".
        /// </summary>
        private void kbpsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = true;
            kbpsToolStripMenuItem1.Checked = false;
            kbpsToolStripMenuItem2.Checked = false;
            kbpsToolStripMenuItem3.Checked = false;
            kbpsToolStripMenuItem4.Checked = false;
            kbpsToolStripMenuItem5.Checked = false;
            kbpsToolStripMenuItem6.Checked = false;
            kbpsToolStripMenuItem7.Checked = false;
            kbpsToolStripMenuItem8.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = false;
            kbpsToolStripMenuItem1.Checked = true;
            kbpsToolStripMenuItem2.Checked = false;
            kbpsToolStripMenuItem3.Checked = false;
            kbpsToolStripMenuItem4.Checked = false;
            kbpsToolStripMenuItem5.Checked = false;
            kbpsToolStripMenuItem6.Checked = false;
            kbpsToolStripMenuItem7.Checked = false;
            kbpsToolStripMenuItem8.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = false;
            kbpsToolStripMenuItem1.Checked = false;
            kbpsToolStripMenuItem2.Checked = true;
            kbpsToolStripMenuItem3.Checked = false;
            kbpsToolStripMenuItem4.Checked = false;
            kbpsToolStripMenuItem5.Checked = false;
            kbpsToolStripMenuItem6.Checked = false;
            kbpsToolStripMenuItem7.Checked = false;
            kbpsToolStripMenuItem8.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = false;
            kbpsToolStripMenuItem1.Checked = false;
            kbpsToolStripMenuItem2.Checked = false;
            kbpsToolStripMenuItem3.Checked = true;
            kbpsToolStripMenuItem4.Checked = false;
            kbpsToolStripMenuItem5.Checked = false;
            kbpsToolStripMenuItem6.Checked = false;
            kbpsToolStripMenuItem7.Checked = false;
            kbpsToolStripMenuItem8.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = false;
            kbpsToolStripMenuItem1.Checked = false;
            kbpsToolStripMenuItem2.Checked = false;
            kbpsToolStripMenuItem3.Checked = false;
            kbpsToolStripMenuItem4.Checked = true;
            kbpsToolStripMenuItem5.Checked = false;
            kbpsToolStripMenuItem6.Checked = false;
            kbpsToolStripMenuItem7.Checked = false;
            kbpsToolStripMenuItem8.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem5_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = false;
            kbpsToolStripMenuItem1.Checked = false;
            kbpsToolStripMenuItem2.Checked = false;
            kbpsToolStripMenuItem3.Checked = false;
            kbpsToolStripMenuItem4.Checked = false;
            kbpsToolStripMenuItem5.Checked = true;
            kbpsToolStripMenuItem6.Checked = false;
            kbpsToolStripMenuItem7.Checked = false;
            kbpsToolStripMenuItem8.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem6_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = false;
            kbpsToolStripMenuItem1.Checked = false;
            kbpsToolStripMenuItem2.Checked = false;
            kbpsToolStripMenuItem3.Checked = false;
            kbpsToolStripMenuItem4.Checked = false;
            kbpsToolStripMenuItem5.Checked = false;
            kbpsToolStripMenuItem6.Checked = true;
            kbpsToolStripMenuItem7.Checked = false;
            kbpsToolStripMenuItem8.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem7_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = false;
            kbpsToolStripMenuItem1.Checked = false;
            kbpsToolStripMenuItem2.Checked = false;
            kbpsToolStripMenuItem3.Checked = false;
            kbpsToolStripMenuItem4.Checked = false;
            kbpsToolStripMenuItem5.Checked = false;
            kbpsToolStripMenuItem6.Checked = false;
            kbpsToolStripMenuItem7.Checked = true;
            kbpsToolStripMenuItem8.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem8_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem.Checked = false;
            kbpsToolStripMenuItem1.Checked = false;
            kbpsToolStripMenuItem2.Checked = false;
            kbpsToolStripMenuItem3.Checked = false;
            kbpsToolStripMenuItem4.Checked = false;
            kbpsToolStripMenuItem5.Checked = false;
            kbpsToolStripMenuItem6.Checked = false;
            kbpsToolStripMenuItem7.Checked = false;
            kbpsToolStripMenuItem8.Checked = true;
            SaveSettings();
        }

        /// <summary>
        /// Same pattern for the four audio bitrate items, stored as "160", "128", "96" and "64".
        /// </summary>
        private void kbpsToolStripMenuItem9_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem9.Checked = true;
            kbpsToolStripMenuItem10.Checked = false;
            kbpsToolStripMenuItem11.Checked = false;
            kbpsToolStripMenuItem12.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem10_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem9.Checked = false;
            kbpsToolStripMenuItem10.Checked = true;
            kbpsToolStripMenuItem11.Checked = false;
            kbpsToolStripMenuItem12.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem11_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem9.Checked = false;
            kbpsToolStripMenuItem10.Checked = false;
            kbpsToolStripMenuItem11.Checked = true;
            kbpsToolStripMenuItem12.Checked = false;
            SaveSettings();
        }

        private void kbpsToolStripMenuItem12_Click(object sender, EventArgs e)
        {
            kbpsToolStripMenuItem9.Checked = false;
            kbpsToolStripMenuItem10.Checked = false;
            kbpsToolStripMenuItem11.Checked = false;
            kbpsToolStripMenuItem12.Checked = true;
            SaveSettings();
        }

        /// <summary>
        /// The two channel items store "2" and "1" in AudioChannels.
        /// </summary>
        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            toolStripMenuItem8.Checked = true;
            toolStripMenuItem9.Checked = false;
            SaveSettings();
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            toolStripMenuItem8.Checked = false;
            toolStripMenuItem9.Checked = true;
            SaveSettings();
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked before Click is raised, so only saving is left.
        /// </summary>
        private void useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        protected override void Dispose(bool disposing)
        {
            // components is checked for null because it is assigned only inside
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. It creates the list, the buttons, the status label, the tray icon
        /// and the Application, Options and Help menus, wires every click, drag and form event to
        /// the handlers above, and makes btnGo the AcceptButton so Enter starts a run or requests a
        /// stop. The form has a fixed border and no maximize box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.btnGo = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.txtStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.applicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setoutputFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.videoSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.videoBitrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.audioBitrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.kbpsToolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.audiochannelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ntfyMin = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(232, 259);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(216, 23);
            this.btnGo.TabIndex = 1;
            this.btnGo.Text = "&Process Queue";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 291);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(459, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Stretch = false;
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip";
            // 
            // txtStatus
            // 
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(42, 17);
            this.txtStatus.Text = "Ready.";
            // 
            // lstFiles
            // 
            this.lstFiles.AllowDrop = true;
            this.lstFiles.FormattingEnabled = true;
            this.lstFiles.Location = new System.Drawing.Point(12, 28);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(436, 225);
            this.lstFiles.TabIndex = 4;
            this.lstFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstFiles_MouseDoubleClick);
            this.lstFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstFiles_DragDrop);
            this.lstFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstFiles_DragEnter);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(12, 259);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(215, 23);
            this.btnClear.TabIndex = 5;
            this.btnClear.Text = "&Clear List";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applicationToolStripMenuItem,
            this.otherToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(459, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // applicationToolStripMenuItem
            // 
            this.applicationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.applicationToolStripMenuItem.Name = "applicationToolStripMenuItem";
            this.applicationToolStripMenuItem.Size = new System.Drawing.Size(80, 20);
            this.applicationToolStripMenuItem.Text = "&Application";
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setoutputFolderToolStripMenuItem});
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            this.configureToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.configureToolStripMenuItem.Text = "&Configure";
            // 
            // setoutputFolderToolStripMenuItem
            // 
            this.setoutputFolderToolStripMenuItem.Name = "setoutputFolderToolStripMenuItem";
            this.setoutputFolderToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.setoutputFolderToolStripMenuItem.Text = "Set &output folder...";
            this.setoutputFolderToolStripMenuItem.Click += new System.EventHandler(this.setoutputFolderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // otherToolStripMenuItem
            // 
            this.otherToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.videoSizeToolStripMenuItem,
            this.videoBitrateToolStripMenuItem,
            this.audioBitrateToolStripMenuItem,
            this.audiochannelsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem});
            this.otherToolStripMenuItem.Name = "otherToolStripMenuItem";
            this.otherToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.otherToolStripMenuItem.Text = "&Options";
            // 
            // videoSizeToolStripMenuItem
            // 
            this.videoSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.maxToolStripMenuItem,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7});
            this.videoSizeToolStripMenuItem.Name = "videoSizeToolStripMenuItem";
            this.videoSizeToolStripMenuItem.Size = new System.Drawing.Size(499, 22);
            this.videoSizeToolStripMenuItem.Text = "Video &size";
            // 
            // maxToolStripMenuItem
            // 
            this.maxToolStripMenuItem.Name = "maxToolStripMenuItem";
            this.maxToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.maxToolStripMenuItem.Text = "Max";
            this.maxToolStripMenuItem.Click += new System.EventHandler(this.maxToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(96, 22);
            this.toolStripMenuItem3.Text = "90%";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(96, 22);
            this.toolStripMenuItem4.Text = "80%";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(96, 22);
            this.toolStripMenuItem5.Text = "70%";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(96, 22);
            this.toolStripMenuItem6.Text = "60%";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(96, 22);
            this.toolStripMenuItem7.Text = "50%";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // videoBitrateToolStripMenuItem
            // 
            this.videoBitrateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kbpsToolStripMenuItem,
            this.kbpsToolStripMenuItem1,
            this.kbpsToolStripMenuItem2,
            this.kbpsToolStripMenuItem3,
            this.kbpsToolStripMenuItem4,
            this.kbpsToolStripMenuItem5,
            this.kbpsToolStripMenuItem6,
            this.kbpsToolStripMenuItem7,
            this.kbpsToolStripMenuItem8});
            this.videoBitrateToolStripMenuItem.Name = "videoBitrateToolStripMenuItem";
            this.videoBitrateToolStripMenuItem.Size = new System.Drawing.Size(499, 22);
            this.videoBitrateToolStripMenuItem.Text = "Video &bitrate";
            // 
            // kbpsToolStripMenuItem
            // 
            this.kbpsToolStripMenuItem.Name = "kbpsToolStripMenuItem";
            this.kbpsToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem.Text = "1500 kbps";
            this.kbpsToolStripMenuItem.Click += new System.EventHandler(this.kbpsToolStripMenuItem_Click);
            // 
            // kbpsToolStripMenuItem1
            // 
            this.kbpsToolStripMenuItem1.Name = "kbpsToolStripMenuItem1";
            this.kbpsToolStripMenuItem1.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem1.Text = "1350 kbps";
            this.kbpsToolStripMenuItem1.Click += new System.EventHandler(this.kbpsToolStripMenuItem1_Click);
            // 
            // kbpsToolStripMenuItem2
            // 
            this.kbpsToolStripMenuItem2.Name = "kbpsToolStripMenuItem2";
            this.kbpsToolStripMenuItem2.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem2.Text = "1200 kbps";
            this.kbpsToolStripMenuItem2.Click += new System.EventHandler(this.kbpsToolStripMenuItem2_Click);
            // 
            // kbpsToolStripMenuItem3
            // 
            this.kbpsToolStripMenuItem3.Name = "kbpsToolStripMenuItem3";
            this.kbpsToolStripMenuItem3.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem3.Text = "1000 kbps";
            this.kbpsToolStripMenuItem3.Click += new System.EventHandler(this.kbpsToolStripMenuItem3_Click);
            // 
            // kbpsToolStripMenuItem4
            // 
            this.kbpsToolStripMenuItem4.Name = "kbpsToolStripMenuItem4";
            this.kbpsToolStripMenuItem4.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem4.Text = "900 kbps";
            this.kbpsToolStripMenuItem4.Click += new System.EventHandler(this.kbpsToolStripMenuItem4_Click);
            // 
            // kbpsToolStripMenuItem5
            // 
            this.kbpsToolStripMenuItem5.Name = "kbpsToolStripMenuItem5";
            this.kbpsToolStripMenuItem5.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem5.Text = "800 kbps";
            this.kbpsToolStripMenuItem5.Click += new System.EventHandler(this.kbpsToolStripMenuItem5_Click);
            // 
            // kbpsToolStripMenuItem6
            // 
            this.kbpsToolStripMenuItem6.Name = "kbpsToolStripMenuItem6";
            this.kbpsToolStripMenuItem6.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem6.Text = "700 kbps";
            this.kbpsToolStripMenuItem6.Click += new System.EventHandler(this.kbpsToolStripMenuItem6_Click);
            // 
            // kbpsToolStripMenuItem7
            // 
            this.kbpsToolStripMenuItem7.Name = "kbpsToolStripMenuItem7";
            this.kbpsToolStripMenuItem7.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem7.Text = "600 kbps";
            this.kbpsToolStripMenuItem7.Click += new System.EventHandler(this.kbpsToolStripMenuItem7_Click);
            // 
            // kbpsToolStripMenuItem8
            // 
            this.kbpsToolStripMenuItem8.Name = "kbpsToolStripMenuItem8";
            this.kbpsToolStripMenuItem8.Size = new System.Drawing.Size(126, 22);
            this.kbpsToolStripMenuItem8.Text = "500 kbps";
            this.kbpsToolStripMenuItem8.Click += new System.EventHandler(this.kbpsToolStripMenuItem8_Click);
            // 
            // audioBitrateToolStripMenuItem
            // 
            this.audioBitrateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kbpsToolStripMenuItem9,
            this.kbpsToolStripMenuItem10,
            this.kbpsToolStripMenuItem11,
            this.kbpsToolStripMenuItem12});
            this.audioBitrateToolStripMenuItem.Name = "audioBitrateToolStripMenuItem";
            this.audioBitrateToolStripMenuItem.Size = new System.Drawing.Size(499, 22);
            this.audioBitrateToolStripMenuItem.Text = "&Audio bitrate";
            // 
            // kbpsToolStripMenuItem9
            // 
            this.kbpsToolStripMenuItem9.Name = "kbpsToolStripMenuItem9";
            this.kbpsToolStripMenuItem9.Size = new System.Drawing.Size(120, 22);
            this.kbpsToolStripMenuItem9.Text = "160 kbps";
            this.kbpsToolStripMenuItem9.Click += new System.EventHandler(this.kbpsToolStripMenuItem9_Click);
            // 
            // kbpsToolStripMenuItem10
            // 
            this.kbpsToolStripMenuItem10.Name = "kbpsToolStripMenuItem10";
            this.kbpsToolStripMenuItem10.Size = new System.Drawing.Size(120, 22);
            this.kbpsToolStripMenuItem10.Text = "128 kbps";
            this.kbpsToolStripMenuItem10.Click += new System.EventHandler(this.kbpsToolStripMenuItem10_Click);
            // 
            // kbpsToolStripMenuItem11
            // 
            this.kbpsToolStripMenuItem11.Name = "kbpsToolStripMenuItem11";
            this.kbpsToolStripMenuItem11.Size = new System.Drawing.Size(120, 22);
            this.kbpsToolStripMenuItem11.Text = "96 kbps";
            this.kbpsToolStripMenuItem11.Click += new System.EventHandler(this.kbpsToolStripMenuItem11_Click);
            // 
            // kbpsToolStripMenuItem12
            // 
            this.kbpsToolStripMenuItem12.Name = "kbpsToolStripMenuItem12";
            this.kbpsToolStripMenuItem12.Size = new System.Drawing.Size(120, 22);
            this.kbpsToolStripMenuItem12.Text = "64 kbps";
            this.kbpsToolStripMenuItem12.Click += new System.EventHandler(this.kbpsToolStripMenuItem12_Click);
            // 
            // audiochannelsToolStripMenuItem
            // 
            this.audiochannelsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8,
            this.toolStripMenuItem9});
            this.audiochannelsToolStripMenuItem.Name = "audiochannelsToolStripMenuItem";
            this.audiochannelsToolStripMenuItem.Size = new System.Drawing.Size(499, 22);
            this.audiochannelsToolStripMenuItem.Text = "Audio &channels";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem8.Text = "2";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem9.Text = "1";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(496, 6);
            // 
            // useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem
            // 
            this.useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem.CheckOnClick = true;
            this.useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem.Name = "useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem";
            this.useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem.Size = new System.Drawing.Size(499, 22);
            this.useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem.Text = "Use &WORD video alignment (faster encoding, possibly smaller video dimensions)";
            this.useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem.Click += new System.EventHandler(this.useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // ntfyMin
            // 
            this.ntfyMin.Icon = ((System.Drawing.Icon)(resources.GetObject("ntfyMin.Icon")));
            this.ntfyMin.Text = "VideoToDroid";
            this.ntfyMin.Visible = true;
            this.ntfyMin.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ntfyMin_MouseDoubleClick);
            // 
            // Main
            // 
            this.AcceptButton = this.btnGo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 313);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.btnGo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VideoToDroid";
            this.SizeChanged += new System.EventHandler(this.Main_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
