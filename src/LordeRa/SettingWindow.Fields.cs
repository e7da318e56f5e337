/*
 * Static settings shared by the settings window: OS bitness, the current Windows account name and
 * its SID, relative file paths, the Run registry subkey path, and list item brushes.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System.Security.Principal;
using Xceed.Wpf.Toolkit;

namespace LordeRa
{
    /// <summary>
    /// SettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingWindow : MetroWindow
    {
        public static bool is64bit = Environment.Is64BitOperatingSystem;
        public static string userName = WindowsIdentity.GetCurrent().Name;
        public static NTAccount ntAcc = new NTAccount(userName);
        /// <summary>
        /// Static initializers run in declaration order, so userName and ntAcc are set before this
        /// lookup; Translate throws if the account can't be mapped to a SID.
        /// </summary>
        public static string sid = ntAcc.Translate(typeof(SecurityIdentifier)).Value;
        public static string masterPIN = "MASTER_PIN_PLACEHOLDER";
        /// <summary>
        /// Paths starting with .\ resolve against the process's current working directory, which
        /// need not be the executable's folder.
        /// </summary>
        public static string inifile = @".\SHLauncher.ini";
        public static string pwfile = @".\SHL.dat";
        public static string logfile = @".\SHLauncher.log";
        public static string startupKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        //BtnlistItemの色定義
        private static Brush BtnlistItem_selectedBackground = new SolidColorBrush(Color.FromArgb(255, 0, 142, 166));
        private static Brush BtnlistItem_selectedForeground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        private static Brush BtnlistItem_normalBackground = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));
        private static Brush BtnlistItem_normalForeground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
    }
}
