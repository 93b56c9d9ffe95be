using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoToDroid.Tests
{
    /// <summary>
    /// Drives Main's private handlers as its events would, on a registry of the tests' own (the
    /// runsettings point HOME at a temporary folder), and answers the modal dialogs they open.
    /// </summary>
    public abstract class FormDriver
    {
        protected FormDriver()
        {
            Assert.StartsWith("/tmp/", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            Registry.CurrentUser.DeleteSubKeyTree("Software\\VideoToDroid", false);
        }

        protected static RegistryKey SettingsKey()
        {
            return Registry.CurrentUser.OpenSubKey("Software\\VideoToDroid");
        }

        protected static object Call(Main m, string sMethod, params object[] args)
        {
            return typeof(Main).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m, args);
        }

        protected static void Click(Main m, string sHandler)
        {
            Call(m, sHandler, m, EventArgs.Empty);
        }

        protected static T Field<T>(object o, string sField)
        {
            return (T)o.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        protected static void SetField(object o, string sField, object oValue)
        {
            o.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, oValue);
        }

        /// <summary>
        /// Runs the action while a timer answers each dialog that opens: fAnswer gets the dialog
        /// and returns the text of the button to click. Returns the dialogs' titles in order.
        /// </summary>
        protected static List<string> Answering(Func<Form, string> fAnswer, Action aRun)
        {
            List<string> lTitles = new List<string>();
            List<Form> lAnswered = new List<Form>();
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                List<Form> lOpen = new List<Form>();
                foreach (Form f in Application.OpenForms) lOpen.Add(f);
                foreach (Form f in lOpen)
                {
                    if (f is Main || !f.Visible || lAnswered.Contains(f)) continue;
                    lAnswered.Add(f);
                    lTitles.Add(f.Text);
                    string sButton = fAnswer(f);
                    Button b = null;
                    foreach (Control c in f.Controls)
                        if (c is Button && c.Text.Replace("&", "") == sButton) b = (Button)c;
                    // A dialog without the expected button is closed, so that no test waits on it.
                    if (b != null) b.PerformClick(); else f.Close();
                }
            };
            t.Start();
            try { aRun(); }
            finally { t.Stop(); t.Dispose(); }
            return lTitles;
        }
    }
}
