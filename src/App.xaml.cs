/*
 * Loads saved coordinates and window sizes from a per-user registry key into static fields at
 * startup, creating the key with zero values on first run. It also stores any command-line file
 * path in Common for the main window to open, and logs startup, exit and session ending to
 * FileLog.
 */
using Microsoft.Win32;
using System;
using System.Windows;

namespace WelvaVia
{
    public partial class App : Application
    {
        public static int in_x;
        public static int in_y;
        public static bool in_l;

        public static int in_simulationWindow_x;
        public static int in_simulationWindow_y;

        public static int in_window_width;
        public static int in_window_height;

        protected override void OnStartup(StartupEventArgs e)
        {
            // A file given at start (e.g. by double-clicking it) is opened by the MainWindow constructor.
            if (e.Args.Length > 0) Common.sioFilePass = e.Args[0];
            FileLog.setCaption("<<<<<<<<<<<<<<<<<<<<<<<<< Application started >>>>>>>>>>>>>>>>>>>>>>>>>");
            FileLog.setMessage("OnStartup");

            // OpenSubKey without a writable flag opens the key read-only, and a null result means
            // the key does not exist yet.
            var reg = Registry.CurrentUser.OpenSubKey("Software\\TALBEVAN\\WelvaVia");

            if (reg == null)
            {
                MessageBox.Show("1 - Sample MessageBox:", "Sample");

                // SetValue stores ints as DWORDs and false as the string "False", which the reads
                // below cast or parse back.
                reg = Registry.CurrentUser.CreateSubKey("Software\\TALBEVAN\\WelvaVia");

                reg.SetValue("x", 0);
                reg.SetValue("y", 0);
                reg.SetValue("l", false);

                reg.SetValue("s_x", 0);
                reg.SetValue("s_y", 0);

                reg.SetValue("window_width", 0);
                reg.SetValue("window_height", 0);
            }

            // The int casts rely on the values being stored as DWORDs; a missing value falls
            // back to 0.
            in_x = (int)reg.GetValue("x", 0);
            in_y = (int)reg.GetValue("y", 0);
            // No default is given here, so a missing value yields null, which Convert.ToBoolean
            // turns into false.
            in_l = Convert.ToBoolean(reg.GetValue("l"));

            in_simulationWindow_x = (int)reg.GetValue("s_x", 0);
            in_simulationWindow_y = (int)reg.GetValue("s_y", 0);

            in_window_width = (int)reg.GetValue("window_width", 0);
            in_window_height = (int)reg.GetValue("window_height", 0);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            FileLog.setMessage("OnExit");

            base.OnExit(e);
        }

        protected override void OnSessionEnding(SessionEndingCancelEventArgs e)
        {
            FileLog.setMessage("OnSessionEnding");

            base.OnSessionEnding(e);
        }
    }
}
