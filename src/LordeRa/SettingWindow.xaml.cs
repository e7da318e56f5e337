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
