using System;
using System.IO;

namespace VideoToDroid
{
    public static class Utils
    {
        /// <summary>
        /// The file's name without its folder and its last extension: "/v/my.clip.avi" gives "my.clip".
        /// </summary>
        public static string GetTitleFromFileName(string sFile)
        {
            return Path.GetFileNameWithoutExtension(sFile);
        }
    }
}
