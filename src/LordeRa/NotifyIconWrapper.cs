using System;
using System.Windows;
using System.Windows.Forms;

namespace LordeRa
{
    /// <summary>
    /// タスクトレイのアイコン: ランチャーを表示し、Open / Exit メニューを持つ
    /// </summary>
    public class NotifyIconWrapper : IDisposable
    {
        private readonly NotifyIcon notifyIcon = new NotifyIcon();

        public NotifyIconWrapper()
        {
            notifyIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            notifyIcon.Text = "LordeRa";
            notifyIcon.ContextMenuStrip = new ContextMenuStrip();
            notifyIcon.ContextMenuStrip.Items.Add("Open", null, Open_Click);
            notifyIcon.ContextMenuStrip.Items.Add("Exit", null, Exit_Click);
            notifyIcon.Visible = true;
            new MainWindow().Show();
        }

        // WPF clears Application.MainWindow when the launcher is closed; a new MainWindow takes its place
        private void Open_Click(object sender, EventArgs e)
        {
            Window mainWindow = System.Windows.Application.Current.MainWindow ?? new MainWindow();
            mainWindow.Show();
            mainWindow.WindowState = WindowState.Maximized;
            mainWindow.Activate();
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        public void Dispose()
        {
            notifyIcon.Dispose();
        }
    }
}
