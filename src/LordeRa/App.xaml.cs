/*
 * Runs the app with only a tray icon wrapper and no main window. Closing windows won't end the
 * process: it keeps running until Shutdown is called, and OnExit then disposes the wrapper.
 */
using System;
using System.Windows;

namespace LordeRa
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        public NotifyIconWrapper notifyIcon = null;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
            this.notifyIcon = new NotifyIconWrapper();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            try
            {
                // If Dispose throws, base.OnExit is skipped and the exception is discarded.
                this.notifyIcon.Dispose();
                base.OnExit(e);
            }
            catch (Exception) 
            { }
        }
    }
}
