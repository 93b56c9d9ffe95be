/*
 * Runs the queue through the real ffmpeg and checks the files it leaves with ffprobe. Each test
 * starts with an emptied folder under the temporary path that holds an out subfolder. That
 * subfolder is stored as OutputPath before Main is built. Clips are made on demand from ffmpeg's
 * lavfi test sources. Runs are started with btnGo_Click or GoConvertIndex, and message boxes are
 * answered with Answering. Timers click Stop or Clear while a run is going. Afterwards the tests
 * check the queue, status text, button caption and the output folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace VideoToDroid.Tests
{
    /// <summary>
    /// Process Queue with the real ffmpeg, on one-second 640x360 clips that the tests make.
    /// </summary>
    public class ProcessQueueTests : FormDriver
    {
        /// <summary>
        /// One fixed folder serves every test. Wiping it in the constructor works because the
        /// assembly turns off parallel test runs.
        /// </summary>
        string sDir = Path.Combine(Path.GetTempPath(), "VideoToDroid.Tests.queue");
        string sOut;

        public ProcessQueueTests()
        {
            // Removes clips and outputs left by an earlier test.
            if (Directory.Exists(sDir)) Directory.Delete(sDir, true);
            sOut = Directory.CreateDirectory(Path.Combine(sDir, "out")).FullName;
            // The output folder as LoadSettings reads it.
            Registry.CurrentUser.CreateSubKey("Software\\VideoToDroid").SetValue("OutputPath", sOut);
        }

        private static string Run(string sProgram, string sArgs)
        {
            // "-v error" is put first for both ffmpeg and ffprobe, so only errors are printed.
            ProcessStartInfo psi = new ProcessStartInfo(sProgram, "-v error " + sArgs);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                // Standard output is read to its end before waiting, so a full pipe cannot block
                // the child process.
                string sOutput = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Any nonzero exit code fails the test.
                Assert.Equal(0, p.ExitCode);
                return sOutput;
            }
        }

        private string Clip(string sName)
        {
            string sFile = Path.Combine(sDir, sName);
            // Muxes a one-second 640x360 test pattern with a one-second sine tone. The container
            // follows the file's extension, for example mkv or mp4.
            Run("ffmpeg", "-nostdin -f lavfi -i testsrc=size=640x360:duration=1 -f lavfi -i sine=duration=1 \"" + sFile + "\"");
            return sFile;
        }

        private static string Probe(string sFile)
        {
            // With compact output and no keys, each stream prints its values joined by "|" on one
            // line. Joining the lines gives, for example, "h264|Constrained Baseline|416|240
            // aac|LC|2".
            return Run("ffprobe", "-show_entries stream=codec_name,profile,width,height,channels -of compact=p=0:nk=1 \"" + sFile + "\"").Replace("\n", " ").Trim();
        }

        private static ListBox Queue(Main m, params string[] sFiles)
        {
            ListBox lst = Field<ListBox>(m, "lstFiles");
            lst.Items.AddRange(sFiles);
            return lst;
        }

        /// <summary>
        /// GoConvertIndex as btnGo_Click calls it; a dialog it opens is closed and fails the test.
        /// </summary>
        private static bool GoConvertIndex(Main m, int iIndex)
        {
            bool bDone = false;
            // Any dialog means failure: it is closed with OK and its title makes Assert.Empty
            // fail.
            Assert.Empty(Answering(f => "OK", () => bDone = (bool)Call(m, "GoConvertIndex", iIndex)));
            return bDone;
        }

        [Fact]
        public void ProcessQueue_ConvertsEachFileAsTheOptionsSayIntoTheOutputFolder()
        {
            using (Main m = new Main())
            {
                // An empty queue only reports "Nothing To Do".
                Assert.Equal(new[] { "Nothing To Do" }, Answering(f => "OK", () => Click(m, "btnGo_Click")));

                // The expected 416x240 comes from a 427x240 box, which is VideoSize 50 in FFMPEG's
                // formula. The 640x360 clip fits that box at 426.67x240, and 16-alignment rounds
                // this down to 416x240.
                Click(m, "toolStripMenuItem7_Click");
                Click(m, "toolStripMenuItem8_Click");
                ListBox lst = Queue(m, Clip("first.clip.mp4"), Clip("second.mkv"));
                Assert.Equal(new[] { "Conversion Complete" }, Answering(f => "Yes", () => Click(m, "btnGo_Click")));

                Assert.Empty(lst.Items);
                Assert.Equal("Ready.", Field<ToolStripStatusLabel>(m, "txtStatus").Text);
                Assert.Equal("&Process Queue", Field<Button>(m, "btnGo").Text);
                // "first.clip" keeps its inner dot because only the last extension is dropped, and
                // "second.mkv" becomes "second.mp4".
                Assert.Equal("h264|Constrained Baseline|416|240 aac|LC|2", Probe(Path.Combine(sOut, "first.clip.mp4")));
                Assert.Equal("h264|Constrained Baseline|416|240 aac|LC|2", Probe(Path.Combine(sOut, "second.mp4")));
                // No "_[V2D].mp4" file may stay beside the sources: each output must have been
                // moved into the output folder under the title alone.
                Assert.Empty(Directory.GetFiles(sDir, "*_[V2D].mp4"));
            }
        }

        [Fact]
        public void ConvertWithoutWordAlignment_RoundsToEvenDimensions()
        {
            using (Main m = new Main())
            {
                Click(m, "toolStripMenuItem7_Click");
                Field<ToolStripMenuItem>(m, "useWORDVideoAlignmentfasterEncodingPossiblySmallerVideoDimensionsToolStripMenuItem").PerformClick();
                Queue(m, Clip("clip.mp4"));
                Assert.True(GoConvertIndex(m, 0));
                // With 2-alignment the same box gives 426x240, and the untouched channel option
                // gives mono audio.
                Assert.Equal("h264|Constrained Baseline|426|240 aac|LC|1", Probe(Path.Combine(sOut, "clip.mp4")));
            }
        }

        [Fact]
        public void MissingFile_FailsWithItsStatus()
        {
            using (Main m = new Main())
            {
                // A missing file fails before ffmpeg runs and leaves its own status text.
                Queue(m, Path.Combine(sDir, "gone.avi"));
                Assert.False(GoConvertIndex(m, 0));
                Assert.Equal("ERROR: the file you selected does not exist", Field<ToolStripStatusLabel>(m, "txtStatus").Text);
            }
        }

        [Fact]
        public void FailedConversion_StopsTheQueueAndClearsTheCompletedItems()
        {
            string sBad = Path.Combine(sDir, "bad.avi");
            // A text file that ffmpeg cannot read as video makes the second conversion fail.
            File.WriteAllText(sBad, "not a video");
            using (Main m = new Main())
            {
                ListBox lst = Queue(m, Clip("good.mp4"), sBad, Clip("after.mp4"));
                // The failure raises two dialogs in order: "Exception", answered OK, then "Error
                // Converting Video", answered Yes.
                Assert.Equal(new[] { "Exception", "Error Converting Video" }, Answering(f => f.Text == "Exception" ? "OK" : "Yes", () => Click(m, "btnGo_Click")));

                // Only the finished first entry leaves the queue. The failed entry and the one
                // after it stay.
                Assert.Equal(new object[] { sBad, Path.Combine(sDir, "after.mp4") }, lst.Items.Cast<object>());
                Assert.Equal("ERROR: exception occurred during this process (status #2)", Field<ToolStripStatusLabel>(m, "txtStatus").Text);
                // Only the first video reaches the output folder.
                Assert.Equal(new[] { Path.Combine(sOut, "good.mp4") }, Directory.GetFiles(sOut));
                Assert.False(Field<bool>(m, "bRunning"));
            }
        }

        [Fact]
        public void SecondClick_StopsAfterTheCurrentVideo()
        {
            using (Main m = new Main())
            {
                ListBox lst = Queue(m, Clip("one.mp4"), Clip("two.mp4"));
                Button btnGo = Field<Button>(m, "btnGo");
                Timer t = new Timer();
                t.Interval = 50;
                // Clicks Go a second time once a run is going and the button is enabled, which
                // asks the run to stop.
                t.Tick += delegate
                {
                    if (Field<bool>(m, "bRunning") && btnGo.Enabled) Click(m, "btnGo_Click");
                };
                t.Start();
                Assert.Equal(new[] { "Conversion Aborted" }, Answering(f => "Yes", () => Click(m, "btnGo_Click")));
                t.Stop();

                // The current video still finishes and is moved. The next one stays queued.
                Assert.Equal(new object[] { Path.Combine(sDir, "two.mp4") }, lst.Items.Cast<object>());
                Assert.Equal(new[] { Path.Combine(sOut, "one.mp4") }, Directory.GetFiles(sOut));
                Assert.Equal("&Process Queue", btnGo.Text);
            }
        }

        [Fact]
        public void ClearingTheListDuringARun_StillEndsTheRunOnStopAndOnFailure()
        {
            using (Main m = new Main())
            {
                Button btnGo = Field<Button>(m, "btnGo");
                int iClearAt = 0;
                bool bStop = true;
                Timer t = new Timer();
                t.Interval = 50;
                // While a run is on entry iClearAt, this empties the list and, if bStop is set,
                // also asks to stop. After the clear SelectedIndex is -1, so the handler does not
                // fire again.
                t.Tick += delegate
                {
                    if (!Field<bool>(m, "bRunning") || Field<ListBox>(m, "lstFiles").SelectedIndex != iClearAt) return;
                    Click(m, "btnClear_Click");
                    if (bStop) Click(m, "btnGo_Click");
                };
                t.Start();
                Queue(m, Clip("one.mp4"));
                // First round: the list is cleared on entry 0 and the run is stopped, which must
                // end with "Conversion Aborted".
                Assert.Equal(new[] { "Conversion Aborted" }, Answering(f => "Yes", () => Click(m, "btnGo_Click")));
                Assert.Equal("&Process Queue", btnGo.Text);

                // The second video fails to move, as its name is taken in the output folder.
                File.WriteAllText(Path.Combine(sOut, "three.mp4"), String.Empty);
                iClearAt = 1;
                bStop = false;
                Queue(m, Clip("two.mp4"), Clip("three.mp4"));
                // Second round: the list is cleared on entry 1 without stopping, so the failed
                // move must still end the run and restore the button.
                Assert.Equal(new[] { "Exception", "Error Converting Video" }, Answering(f => f.Text == "Exception" ? "OK" : "Yes", () => Click(m, "btnGo_Click")));
                t.Stop();
                Assert.Equal("&Process Queue", btnGo.Text);
                Assert.False(Field<bool>(m, "bRunning"));
            }
        }
    }
}
