using Microsoft.Win32;
using System;
using System.Diagnostics;
using MahApps.Metro.Controls;
using System.Windows;
using System.IO;

namespace LordeRa
{
    /// <summary>
    /// SettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SettingWindow : MetroWindow
    {
        // コンストラクタが読み込んだレジストリの状態 (未読込は "")
        public static string Enable_install_flag = "";
        public static string Enable_uninstall_flag = "";
        public static string Enable_autorun_flag = "";
        public static string Enable_TaskManager_flag = "";
        public static string Enable_desktop_taskbar_flag = "";
        public static string Enable_shutdown_flag = "";
        public static string Enable_WindowsSettings_flag = "";
        public static string Enable_registry_changes_flag = "";
        public static string Enable_password_change_flag = "";
        public static string Enable_USB_devices_flag = "";

        private static RegistryKey OpenBaseKey(RegistryHive hive)
        {
            return RegistryKey.OpenBaseKey(hive, is64bit ? RegistryView.Registry64 : RegistryView.Default);
        }

        public static void SetRegistryValue(RegistryHive hive, string subKey, string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey baseKey = OpenBaseKey(hive))
            using (RegistryKey key = baseKey.CreateSubKey(subKey))
            {
                key.SetValue(name, value, kind);
            }
        }

        public static void DeleteRegistrySubKey(RegistryHive hive, string subKey)
        {
            using (RegistryKey baseKey = OpenBaseKey(hive))
            {
                baseKey.DeleteSubKeyTree(subKey, false);
            }
        }

        private static string GetRegKey(RegistryHive hive, string subKey, string name)
        {
            using (RegistryKey baseKey = OpenBaseKey(hive))
            using (RegistryKey key = baseKey.OpenSubKey(subKey))
            {
                return key?.GetValue(name)?.ToString() ?? "";
            }
        }

        public static string GetRegKeyLM(string subKey, string name)
        {
            return GetRegKey(RegistryHive.LocalMachine, subKey, name);
        }

        public static string GetRegKeyCU(string subKey, string name)
        {
            return GetRegKey(RegistryHive.CurrentUser, subKey, name);
        }

        public static void SetRegKeyCU(string subKey, string name, string value)
        {
            SetRegistryValue(RegistryHive.CurrentUser, subKey, name, value, RegistryValueKind.String);
        }

        public static void DeleteRegKey(string subKey, string name)
        {
            using (RegistryKey baseKey = OpenBaseKey(RegistryHive.CurrentUser))
            using (RegistryKey key = baseKey.OpenSubKey(subKey, true))
            {
                key?.DeleteValue(name, false);
            }
        }

        // flag 0: 制限 (restricted を書き込む)、flag 1: 許可 (0 を書き込む)。書き込んだら 1 を返す
        private static int SetPolicy(int flag, string currentFlag, RegistryHive hive, string subKey, string[] names, int restricted, string option)
        {
            try
            {
                if ((flag == 0 && currentFlag == "0") || (flag == 1 && currentFlag != "0"))
                {
                    foreach (string name in names)
                    {
                        SetRegistryValue(hive, subKey, name, flag == 0 ? restricted : 0, RegistryValueKind.DWord);
                    }
                    return 1;
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting " + option + " option: " + ex);
            }
            return 0;
        }

        //アプリのインストールを禁止
        public static int Enable_install_set(int flag)
        {
            return SetPolicy(flag, Enable_install_flag, RegistryHive.LocalMachine, @"SOFTWARE\Policies\Microsoft\Windows\Installer", new[] { "DisableMSI" }, 2, "K_INSTALL");
        }

        //アプリのアンインストールを禁止
        public static int Enable_uninstall_set(int flag)
        {
            return SetPolicy(flag, Enable_uninstall_flag, RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Programs", new[] { "NoProgramsAndFeatures" }, 1, "K_UNINSTALL");
        }

        //自動再生を禁止
        public static int Enable_autorun_set(int flag)
        {
            return SetPolicy(flag, Enable_autorun_flag, RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\AutoplayHandlers", new[] { "DisableAutoplay" }, 1, "K_AUTORUN");
        }

        //タスクマネージャーを禁止
        public static int Enable_TaskManager_set(int flag)
        {
            return SetPolicy(flag, Enable_TaskManager_flag, RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", new[] { "DisableTaskMgr" }, 1, "K_TASKMANAGER");
        }

        //Windowsキーとタスクバーの変更を禁止
        public static int Enable_desktop_taskbar_set(int flag)
        {
            return SetPolicy(flag, Enable_desktop_taskbar_flag, RegistryHive.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", new[] { "NoWinKeys", "TaskbarLockAll" }, 1, "K_DESKTOP_TASKBAR");
        }

        //禁用桌面顶栏和（重启，注销，休眠，切换用户，锁定）
        public static int Enable_shutdown_set(int flag)
        {
            int regvalue = 0;
            //禁用桌面顶栏
            try
            {
                if (flag == 0 && Enable_shutdown_flag == "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HideShutDown", "value", 1, RegistryValueKind.DWord);
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\current\Start\HideShutDown", "value", 1, RegistryValueKind.DWord);
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HidePowerButton", "value", 1, RegistryValueKind.DWord);
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\current\Start\HidePowerButton", "value", 1, RegistryValueKind.DWord);
                    regvalue = 1;
                }
                else if (flag == 1 && Enable_shutdown_flag != "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HideShutDown", "value", 0, RegistryValueKind.DWord);
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\current\Start\HideShutDown", "value", 0, RegistryValueKind.DWord);
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HidePowerButton", "value", 0, RegistryValueKind.DWord);
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\current\Start\HidePowerButton", "value", 0, RegistryValueKind.DWord);
                    regvalue = 1;
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_SHUTDOWN option: " + ex);
            }

            //禁用睡眠
            try
            {
                if (flag == 0 && Enable_shutdown_flag == "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HideSleep", "value", 1, RegistryValueKind.DWord);
                }
                else if (flag == 1 && Enable_shutdown_flag != "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HideSleep", "value", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_SLEEP option: " + ex);
            }
            //禁用锁定
            try
            {
                if (flag == 0 && Enable_shutdown_flag == "0")
                {
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "DisableLockWorkstation", 1, RegistryValueKind.DWord);
                }
                else if (flag == 1 && Enable_shutdown_flag != "0")
                {
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "DisableLockWorkstation", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_LOCK option: " + ex);
            }
            //禁用休眠
            try
            {
                if (flag == 0 && Enable_shutdown_flag == "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HideHibernate", "value", 1, RegistryValueKind.DWord);
                }
                else if (flag == 1 && Enable_shutdown_flag != "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HideHibernate", "value", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_HIBERANATE option: " + ex);
            }
            //禁用切换用户
            try
            {
                if (flag == 0 && Enable_shutdown_flag == "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "HideFastUserSwitching", 1, RegistryValueKind.DWord);
                }
                else if (flag == 1 && Enable_shutdown_flag != "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "HideFastUserSwitching", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_USERSWITCH option: " + ex);
            }
            //禁用注销
            try
            {
                if (flag == 0 && Enable_shutdown_flag == "0")
                {
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoLogoff", 1, RegistryValueKind.DWord);
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer", "StartMenuLogOff", 1, RegistryValueKind.DWord);
                }
                else if (flag == 1 && Enable_shutdown_flag != "0")
                {
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoLogoff", 0, RegistryValueKind.DWord);
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer", "StartMenuLogOff", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_SIGNOUT option: " + ex);
            }
            //禁用重启
            try
            {
                if (flag == 0 && Enable_shutdown_flag == "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HideRestart", "value", 1, RegistryValueKind.DWord);
                }
                else if (flag == 1 && Enable_shutdown_flag != "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\PolicyManager\default\Start\HideRestart", "value", 0, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_RESTART option: " + ex);
            }

            if (flag == 1 && Enable_shutdown_flag != "0")
            {
                DeleteRegistrySubKey(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options\cmd.exe");
            }

            return regvalue;
        }

        //禁用控制面板
        public static int Enable_WindowsSettings_set(int flag)
        {
            try
            {
                if (flag == 0 && Enable_WindowsSettings_flag == "0")
                {
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoControlPanel", 1, RegistryValueKind.DWord);
                    return 1;
                }
                else if (flag == 1 && Enable_WindowsSettings_flag != "0")
                {
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoControlPanel", 0, RegistryValueKind.DWord);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_SETTINGS option: " + ex);
            }
            return 0;
        }

        //注册表修改权限

        public static int Enable_registry_changes_set(int flag)
        {
            try
            {
                if (flag == 0 && Enable_registry_changes_flag == "")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options\regedit.exe", "Debugger", "ntsd -c q", RegistryValueKind.String);
                    Process[] arr = Process.GetProcessesByName("regedit");
                    for (int i = 0; i < arr.Length; ++i)
                    {
                        arr[i].Kill();
                    }
                    return 1;
                }
                else if (flag == 1 && Enable_registry_changes_flag != "")
                {
                    DeleteRegistrySubKey(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options\regedit.exe");
                    return 1;
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_CHANGING_REGISTRY option: " + ex);
            }
            return 0;
        }

        //禁用密码的修改
        public static int Enable_password_change_set(int flag)
        {
            try
            {
                if (flag == 0 && Enable_password_change_flag == "0")
                {
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "DisableChangePassword", 1, RegistryValueKind.DWord);
                    return 1;
                }
                else if (flag == 1 && Enable_password_change_flag != "0")
                {
                    SetRegistryValue(RegistryHive.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "DisableChangePassword", 0, RegistryValueKind.DWord);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_CHANGING_PASSWORD option: " + ex);
            }
            return 0;
        }

        //禁用USB读取和存储
        public static int Enable_USB_devices_set(int flag)
        {
            try
            {
                if (flag == 0 && Enable_USB_devices_flag == "0")
                {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SYSTEM\CurrentControlSet\Services\USBSTOR", "Start", 4, RegistryValueKind.DWord);
                    return 1;
                } else if (flag == 1 && Enable_USB_devices_flag != "0") {
                    SetRegistryValue(RegistryHive.LocalMachine, @"SYSTEM\CurrentControlSet\Services\USBSTOR", "Start", 3, RegistryValueKind.DWord);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                Log("Error while setting K_USB_Storage option: " + ex);
            }
            return 0;
        }

        private void Enable_install_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_uninstall_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_autorun_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void Enable_TaskManager_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_desktop_taskbar_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_shutdown_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_WindowsSettings_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_registry_changes_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_password_change_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_USB_devices_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Enable_Reset_Checked(object sender, RoutedEventArgs e)
        {
            if(Enable_Reset.IsOn == true)
            {
                Enable_CloseApp.IsEnabled = true;
                Enable_Clear_Edge.IsEnabled = true;
                Enable_Clear_Chrome.IsEnabled = true;
                Enable_Delete_Recycle.IsEnabled = true;
                Enable_Delete_Download.IsEnabled = true;
                Enable_Delete_Desktop.IsEnabled = true;

                if(Enable_CloseApp.IsOn == true)
                {
                    Show_CloseApp.IsEnabled = true;
                }
                if (Enable_Clear_Edge.IsOn == true)
                {
                    Show_Clear_Edge.IsEnabled = true;
                }
                if (Enable_Clear_Chrome.IsOn == true)
                {
                    Show_Clear_Chrome.IsEnabled = true;
                }
                if (Enable_Delete_Recycle.IsOn == true)
                {
                    Show_Delete_Recycle.IsEnabled = true;
                }
                if (Enable_Delete_Download.IsOn == true)
                {
                    Show_Delete_Download.IsEnabled = true;
                }
            } else
            {
                Enable_CloseApp.IsEnabled = false;
                Enable_Clear_Edge.IsEnabled = false;
                Enable_Clear_Chrome.IsEnabled = false;
                Enable_Delete_Recycle.IsEnabled = false;
                Enable_Delete_Download.IsEnabled = false;
                Enable_Delete_Desktop.IsEnabled = false;

                Show_CloseApp.IsEnabled = false;
                Show_Clear_Edge.IsEnabled = false;
                Show_Clear_Chrome.IsEnabled = false;
                Show_Delete_Recycle.IsEnabled = false;
                Show_Delete_Download.IsEnabled = false;
            }
        }

        private void Enable_CloseApp_Checked(object sender, RoutedEventArgs e)
        {
            if(Enable_Reset.IsOn == true && Enable_CloseApp.IsOn == true)
            {
                Show_CloseApp.IsEnabled = true;
            } else
            {
                Show_CloseApp.IsEnabled = false;
            }
        }

        private void Enable_Clear_Edge_Checked(object sender, RoutedEventArgs e)
        {
            if (Enable_Reset.IsOn == true && Enable_Clear_Edge.IsOn == true)
            {
                Show_Clear_Edge.IsEnabled = true;
            }
            else
            {
                Show_Clear_Edge.IsEnabled = false;
            }
        }

        private void Enable_Clear_Chrome_Checked(object sender, RoutedEventArgs e)
        {
            if (Enable_Reset.IsOn == true && Enable_Clear_Chrome.IsOn == true)
            {
                Show_Clear_Chrome.IsEnabled = true;
            }
            else
            {
                Show_Clear_Chrome.IsEnabled = false;
            }
        }

        private void Enable_Delete_Recycle_Checked(object sender, RoutedEventArgs e)
        {
            if (Enable_Reset.IsOn == true && Enable_Delete_Recycle.IsOn == true)
            {
                Show_Delete_Recycle.IsEnabled = true;
            }
            else
            {
                Show_Delete_Recycle.IsEnabled = false;
            }
        }

        private void Enable_Delete_Download_Checked(object sender, RoutedEventArgs e)
        {
            if (Enable_Reset.IsOn == true && Enable_Delete_Download.IsOn == true)
            {
                Show_Delete_Download.IsEnabled = true;
            }
            else
            {
                Show_Delete_Download.IsEnabled = false;
            }
        }
    }
}
