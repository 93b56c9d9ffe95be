using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace VideoToDroid
{
    /// <summary>
    /// Converts a video with the ffmpeg program into an MP4 that an Android phone plays: H.264
    /// Baseline video and AAC audio, fitted inside the Droid's 854x480 screen.
    /// </summary>
    public static class FFMPEG
    {
        /// <summary>
        /// Writes &lt;title&gt;_[V2D].mp4 beside sFile with the options saved under
        /// HKCU\Software\VideoToDroid, and returns when ffmpeg has exited.
        /// </summary>
        public static void ConvertVideo(string sFile)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\VideoToDroid");
            int iSize = int.Parse(GetSetting(rk, "VideoSize", "100"));
            int iAlign = GetSetting(rk, "UseWORDAlignment", "True") == "True" ? 16 : 2;

            string sOut = Path.Combine(new FileInfo(sFile).DirectoryName, Utils.GetTitleFromFileName(sFile) + "_[V2D].mp4");
            string sArgs = "-nostdin -y -i \"" + sFile + "\""
                + " -vf scale=" + (854 * iSize / 100) + ":" + (480 * iSize / 100) + ":force_original_aspect_ratio=decrease:force_divisible_by=" + iAlign
                + " -c:v libx264 -profile:v baseline -pix_fmt yuv420p -b:v " + GetSetting(rk, "VideoBitrate", "1200") + "k"
                + " -c:a aac -b:a " + GetSetting(rk, "AudioBitrate", "96") + "k -ac " + GetSetting(rk, "AudioChannels", "1")
                + " \"" + sOut + "\"";

            ProcessStartInfo psi = new ProcessStartInfo("ffmpeg", sArgs);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
            }
        }

        private static string GetSetting(RegistryKey rk, string sName, string sDefault)
        {
            return rk == null ? sDefault : rk.GetValue(sName, sDefault).ToString();
        }
    }
}
