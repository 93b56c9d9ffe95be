using System;
using System.Text;

namespace VideoToDroid
{
    public static class Errors
    {
        /// <summary>
        /// The type, message and stack trace of the exception and of each inner exception in turn.
        /// </summary>
        public static string GetAllErrorDetails(Exception er)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = er; e != null; e = e.InnerException)
            {
                if (e != er) sb.Append("\r\n\r\nInner exception:\r\n");
                sb.Append(e.GetType().FullName + ": " + e.Message + "\r\n" + e.StackTrace);
            }
            return sb.ToString();
        }
    }
}
