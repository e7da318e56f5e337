/*
 * Saves the settings window's controls as string keys in the SETTINGS section of the INI file
 * named by inifile, and keeps the nine startup-app toggles mutually exclusive. SaveSetting reads
 * each text box, toggle, slider, combo box and radio button and writes it through
 * WriteValueString. It also registers or removes a startup entry that points at a shortcut in the
 * executable's folder. When the process runs as administrator, it passes nine security toggles to
 * the Enable_*_set methods and offers a restart if their results add up above zero. Apply calls
 * SaveSetting, Cancel closes without saving, and each ChkLaunchAppNN_Checked handler disables the
 * other eight startup toggles while its own is on and forces the launcher toggle on, which
 * SaveSetting relies on when it picks a single startup app.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Security.Principal;

namespace LordeRa
{
    /// <summary>
    /// SettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingWindow
    {
        /// <summary>
        /// Writes every setting in a fixed order inside one try block, so an exception stops the
        /// sequence midway. Keys written before the failure stay in the INI file, later keys keep
        /// their old values, and the user sees only the str_SaveError message while the details go
        /// to Log. The order also matters for the startup toggles: the launcher-off branch must
        /// clear them before LaunchApp_startup_enabled is computed further down.
        /// </summary>
        private void SaveSetting() // 設定
        {
            try
            {
                // Only this first write has its result checked. A false return becomes an
                // IOException, so the outer catch reports the save error before any other key is
                // touched. The results of all later WriteValueString calls are discarded.
                if (!WriteValueString("SETTINGS", "BG_image", PathShowImg.Text, inifile))
                {
                    throw new IOException("Could not write " + inifile);
                }
                // Names and paths are copied verbatim from the text boxes, so an empty box stores
                // an empty value. The two digits in keys such as LaunchApp23 match the suffix of
                // the control they come from and the code written to LaunchApp_startup_enabled
                // below.
                WriteValueString("SETTINGS", "Launcher1Name", NameLauncher1.Text, inifile);
                WriteValueString("SETTINGS", "Launcher2Name", NameLauncher2.Text, inifile);
                WriteValueString("SETTINGS", "Launcher3Name", NameLauncher3.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp11", PathLaunchApp11.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp12", PathLaunchApp12.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp13", PathLaunchApp13.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp11Name", NameLaunchApp11.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp12Name", NameLaunchApp12.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp13Name", NameLaunchApp13.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp21", PathLaunchApp21.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp22", PathLaunchApp22.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp23", PathLaunchApp23.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp21Name", NameLaunchApp21.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp22Name", NameLaunchApp22.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp23Name", NameLaunchApp23.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp31", PathLaunchApp31.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp32", PathLaunchApp32.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp33", PathLaunchApp33.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp31Name", NameLaunchApp31.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp32Name", NameLaunchApp32.Text, inifile);
                WriteValueString("SETTINGS", "LaunchApp33Name", NameLaunchApp33.Text, inifile);
                // The startup entry is named after the application and points at a LordeRa.lnk
                // kept in the same folder as the entry assembly. For example, an executable in
                // C:\Tools\LordeRa gives C:\Tools\LordeRa\LordeRa.lnk.
                var appNamestartup = "LordeRa";
                var appPathstartup = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\LordeRa.lnk";
                if (ChkShowLauncher.IsOn)
                {
                    WriteValueString("SETTINGS", "ShowLauncher_startup", "1", inifile);
                    try
                    {
                        // An existing shortcut is left as it is, so one whose target has moved is
                        // not rewritten; only a missing shortcut is created.
                        if (!File.Exists(appPathstartup))
                        {
                            // LordeRa.exe へのショートカット (作業フォルダは exe のフォルダ)
                            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
                            // The shell COM object is late-bound through dynamic, so
                            // CreateShortcut, the property setters and Save are resolved at run
                            // time, and a missing member surfaces as an exception caught below
                            // rather than as a build error.
                            dynamic shortcut = shell.CreateShortcut(appPathstartup);
                            shortcut.TargetPath = Assembly.GetEntryAssembly().Location;
                            shortcut.WorkingDirectory = System.IO.Path.GetDirectoryName(appPathstartup);
                            shortcut.Save();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A shortcut failure is only logged. The registry value below is still
                        // written, so it can point at a .lnk that does not exist.
                        Log("Error while creating the startup shortcut: " + ex);
                    }
                    // Runs on every save while the launcher toggle is on, not only when the
                    // shortcut was just created.
                    SetRegKeyCU(startupKey, appNamestartup, appPathstartup);
                }
                else
                {
                    // Turning the launcher off removes the LordeRa value from startupKey and
                    // switches all nine startup-app toggles off. The chain at the
                    // LaunchApp_startup_enabled write then falls through to 0, so no startup app
                    // survives a save with the launcher off.
                    WriteValueString("SETTINGS", "ShowLauncher_startup", "0", inifile);
                    DeleteRegKey(startupKey, appNamestartup);
                    ChkLaunchApp11.IsOn = false;
                    ChkLaunchApp12.IsOn = false;
                    ChkLaunchApp13.IsOn = false;
                    ChkLaunchApp21.IsOn = false;
                    ChkLaunchApp22.IsOn = false;
                    ChkLaunchApp23.IsOn = false;
                    ChkLaunchApp31.IsOn = false;
                    ChkLaunchApp32.IsOn = false;
                    ChkLaunchApp33.IsOn = false;
                }
                // Each _disable key stores 1 when the matching _enable toggle is on and 0 when it
                // is off, so any code that reads these keys has to use that same meaning.
                if (ChkLaunchApp11_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp11_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp11_disable", "0", inifile); }
                if (ChkLaunchApp12_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp12_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp12_disable", "0", inifile); }
                if (ChkLaunchApp13_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp13_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp13_disable", "0", inifile); }
                if (ChkLaunchApp21_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp21_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp21_disable", "0", inifile); }
                if (ChkLaunchApp22_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp22_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp22_disable", "0", inifile); }
                if (ChkLaunchApp23_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp23_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp23_disable", "0", inifile); }
                if (ChkLaunchApp31_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp31_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp31_disable", "0", inifile); }
                if (ChkLaunchApp32_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp32_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp32_disable", "0", inifile); }
                if (ChkLaunchApp33_enable.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp33_disable", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "LaunchApp33_disable", "0", inifile); }
                // Only one startup app is stored. The chain takes the first toggle that is on, in
                // the order 11, 12, 13, 21, 22, 23, 31, 32, 33, and writes its two-digit number.
                // For example, with 21 and 32 both on it stores 21; with none on it stores 0. The
                // Checked handlers normally leave at most one on, so the order matters only when
                // several are on at once.
                if (ChkLaunchApp11.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "11", inifile);
                }
                else if (ChkLaunchApp12.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "12", inifile);
                }
                else if (ChkLaunchApp13.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "13", inifile);
                }
                else if (ChkLaunchApp21.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "21", inifile);
                }
                else if (ChkLaunchApp22.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "22", inifile);
                }
                else if (ChkLaunchApp23.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "23", inifile);
                }
                else if (ChkLaunchApp31.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "31", inifile);
                }
                else if (ChkLaunchApp32.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "32", inifile);
                }
                else if (ChkLaunchApp33.IsOn)
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "33", inifile);
                }
                else
                {
                    WriteValueString("SETTINGS", "LaunchApp_startup_enabled", "0", inifile);
                }
                // Each on/off toggle from here on is stored as 1 when IsOn is true and 0
                // otherwise.
                if (ChkLauncher1_icon.IsOn)
                {
                    WriteValueString("SETTINGS", "Launcher1_icon", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Launcher1_icon", "0", inifile); }
                if (ChkLauncher2_icon.IsOn)
                {
                    WriteValueString("SETTINGS", "Launcher2_icon", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Launcher2_icon", "0", inifile); }
                if (ChkLauncher3_icon.IsOn)
                {
                    WriteValueString("SETTINGS", "Launcher3_icon", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Launcher3_icon", "0", inifile); }
                if (Chk24Hour.IsOn)
                {
                    WriteValueString("SETTINGS", "24Hour_enabled", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "24Hour_enabled", "0", inifile); }
                // Slider values are cast to int, which truncates toward zero; for example, 127.8
                // is stored as 127. The transparency and both color keys therefore always hold
                // whole numbers.
                WriteValueString("SETTINGS", "Btn_transparent", ((int)Btn_trans_slide.Value).ToString(), inifile);
                WriteValueString("SETTINGS", "DateTimeColor", ((int)DateTimeColor_slide.Value).ToString(), inifile);
                WriteValueString("SETTINGS", "RoomNameColor", ((int)RoomNameColor_slide.Value).ToString(), inifile);
                // The combo box index is stored, not its text, so reordering the language items
                // changes what saved values mean. With nothing selected, SelectedIndex is -1 and
                // -1 is written, which the restart prompt below then reads back.
                WriteValueString("SETTINGS", "Language", languageComboBox.SelectedIndex.ToString(), inifile);
                WriteValueString("SETTINGS", "RoomName", RoomName.Text, inifile);
                // IsChecked is a nullable bool, so comparing it with true treats an unset radio
                // button like an unchecked one. The right-hand option stores 0 and anything else
                // stores 1.
                if (RoomName_right.IsChecked == true)
                {
                    WriteValueString("SETTINGS", "RoomNameposition", "0", inifile);
                }
                else { WriteValueString("SETTINGS", "RoomNameposition", "1", inifile); }
                // These security toggles are saved to the INI file for every user, but they are
                // only applied to the system further down when the process is elevated.
                if (Enable_install.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_install", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_install", "0", inifile); }
                if (Enable_uninstall.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_uninstall", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_uninstall", "0", inifile); }
                if (Enable_autorun.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_autorun", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_autorun", "0", inifile); }
                if (Enable_TaskManager.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_TaskManager", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_TaskManager", "0", inifile); }
                if (Enable_desktop_taskbar.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_desktop_taskbar", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_desktop_taskbar", "0", inifile); }
                if (Enable_shutdown.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_shutdown", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_shutdown", "0", inifile); }
                if (Enable_WindowsSettings.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_WindowsSettings", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_WindowsSettings", "0", inifile); }
                if (Enable_registry_changes.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_registry_changes", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_registry_changes", "0", inifile); }
                if (Enable_password_change.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_password_change", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_password_change", "0", inifile); }
                if (Enable_Reset.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_Reset", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_Reset", "0", inifile); }
                if (Enable_CloseApp.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_CloseApp", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_CloseApp", "0", inifile); }
                if (Enable_Clear_Edge.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_Clear_Edge", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_Clear_Edge", "0", inifile); }
                if (Enable_Clear_Chrome.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_Clear_Chrome", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_Clear_Chrome", "0", inifile); }
                if (Enable_Delete_Recycle.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_Delete_Recycle", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_Delete_Recycle", "0", inifile); }
                if (Enable_Delete_Download.IsOn)
                {
                    WriteValueString("SETTINGS", "Enable_Delete_Download", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Enable_Delete_Download", "0", inifile); }
                // The Show_ options are checked through IsChecked == true, so, as with
                // RoomName_right, a null state is saved as 0.
                if (Show_CloseApp.IsChecked == true)
                {
                    WriteValueString("SETTINGS", "Show_CloseApp", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Show_CloseApp", "0", inifile); }
                if (Show_Clear_Edge.IsChecked == true)
                {
                    WriteValueString("SETTINGS", "Show_Clear_Edge", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Show_Clear_Edge", "0", inifile); }
                if (Show_Clear_Chrome.IsChecked == true)
                {
                    WriteValueString("SETTINGS", "Show_Clear_Chrome", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Show_Clear_Chrome", "0", inifile); }
                if (Show_Delete_Recycle.IsChecked == true)
                {
                    WriteValueString("SETTINGS", "Show_Delete_Recycle", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Show_Delete_Recycle", "0", inifile); }
                if (Show_Delete_Download.IsChecked == true)
                {
                    WriteValueString("SETTINGS", "Show_Delete_Download", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "Show_Delete_Download", "0", inifile); }
                // Sets the principal policy so that Thread.CurrentPrincipal becomes a
                // WindowsPrincipal. Without it the current principal would not be a
                // WindowsPrincipal, the cast below would fail, and the save would end in the outer
                // catch.
                AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.WindowsPrincipal);
                // Only an administrator gets needAdmin set to 0 and the security settings applied.
                // For other users this block is skipped, and this method does not write needAdmin
                // at all.
                if (((WindowsPrincipal)Thread.CurrentPrincipal).IsInRole(WindowsBuiltInRole.Administrator) == true)
                {
                    WriteValueString("SETTINGS", "needAdmin", "0", inifile);
                    // All nine Enable_*_set calls run every time because + does not short-circuit,
                    // and each receives 1 for an on toggle and 0 for an off one via
                    // Convert.ToInt32(bool). The restart prompt appears when their int results sum
                    // above zero; for example, one call returning 1 and the rest 0 gives 1.
                    // Enable_Reset, Enable_CloseApp and the clear and delete options are saved
                    // above but not passed here.
                    if (
                        Enable_install_set(Convert.ToInt32(Enable_install.IsOn)) +
                        Enable_uninstall_set(Convert.ToInt32(Enable_uninstall.IsOn)) +
                        Enable_autorun_set(Convert.ToInt32(Enable_autorun.IsOn)) +
                        Enable_TaskManager_set(Convert.ToInt32(Enable_TaskManager.IsOn)) +
                        Enable_desktop_taskbar_set(Convert.ToInt32(Enable_desktop_taskbar.IsOn)) +
                        Enable_shutdown_set(Convert.ToInt32(Enable_shutdown.IsOn)) +
                        Enable_WindowsSettings_set(Convert.ToInt32(Enable_WindowsSettings.IsOn)) +
                        Enable_registry_changes_set(Convert.ToInt32(Enable_registry_changes.IsOn)) +
                        Enable_password_change_set(Convert.ToInt32(Enable_password_change.IsOn))
                        > 0
                    )
                    {
                        var msgShutdown = new MsgDialog();
                        // Reads Language back from the INI file written above, so it reflects the
                        // combo box just saved, and index 1 picks the Japanese message. int.Parse
                        // throws on a missing or non-numeric value, which ends the save in the
                        // outer catch before ShowClose and ShowSettingBtn are written.
                        if (int.Parse(GetValueString("SETTINGS", "Language", inifile)) == 1)
                        {
                            msgShutdown.msgDialog.Content = "セキュリティ機能を反映するため、Windowsを再起動します。";
                        }
                        else
                        {
                            // Only the two-line English text gets the extra top margin.
                            msgShutdown.msgDialog.Margin = new Thickness(0, 25, 0, 0);
                            msgShutdown.msgDialog.Content = "System need to be rebooted for security function.\nReboot now?";
                        }
                        // ShowDialog returns a nullable bool, so both true and null lead to the
                        // restart; only an explicit false skips it.
                        if (msgShutdown.ShowDialog() != false)
                        {
                            try
                            {
                                // Passing -r -t 0 to shutdown.exe restarts Windows with no delay.
                                // A failure to start it is ignored, and the method goes on to the
                                // last two keys, which are written after the restart has been
                                // requested.
                                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = "shutdown.exe", Arguments = "-r -t 0", CreateNoWindow = true });
                            }
                            catch { }
                        }
                    }
                }
                // ShowClose and ShowSettingBtn are written after the admin block, so an exception
                // in that block leaves them at their previous values.
                if (ChkShowClose.IsOn)
                {
                    WriteValueString("SETTINGS", "ShowClose", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "ShowClose", "0", inifile); }
                if (ChkShowSettingBtn.IsOn)
                {
                    WriteValueString("SETTINGS", "ShowSettingBtn", "1", inifile);
                }
                else { WriteValueString("SETTINGS", "ShowSettingBtn", "0", inifile); }
            }
            catch (Exception ex)
            {
                // Catches failures from any step, including the IOException thrown for the first
                // write. Keys already written are not rolled back.
                Log("Error while saving the settings: " + ex);
                MessageBox.Show(this, (string)Resources["str_SaveError"]);
            }
        }

        /// <summary>
        /// Returns DialogResult true to the caller even though nothing is saved here; anything
        /// stored earlier with Apply stays in the INI file. DialogResult can only be set on a
        /// window opened with ShowDialog, and on other windows the assignment throws before Close
        /// runs.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)// キャンセル
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Saves without closing the window, so Apply can be pressed repeatedly. Each press
        /// rewrites every key and, when elevated, runs the security setters again and may prompt
        /// for a restart again.
        /// </summary>
        private void BtnApply_Click(object sender, RoutedEventArgs e) // 保存
        {
            SaveSetting();
        }
        /// <summary>
        /// While ChkLaunchApp11 is on, the other eight startup toggles are disabled so that only
        /// one can be chosen. ChkShowLauncher is forced on because SaveSetting clears every startup
        /// toggle when the launcher is off. Turning this toggle off re-enables the eight but leaves
        /// ChkShowLauncher on.
        /// </summary>
        private void ChkLaunchApp11_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp11.IsOn)
            {
                ChkLaunchApp12.IsEnabled = false;
                ChkLaunchApp13.IsEnabled = false;
                ChkLaunchApp21.IsEnabled = false;
                ChkLaunchApp22.IsEnabled = false;
                ChkLaunchApp23.IsEnabled = false;
                ChkLaunchApp31.IsEnabled = false;
                ChkLaunchApp32.IsEnabled = false;
                ChkLaunchApp33.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp12.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
            }
        }

        /// <summary>
        /// Mirrors the slot 11 handler for ChkLaunchApp12. The disable and re-enable lists must
        /// each name the same eight toggles other than this one, or a toggle could stay greyed out
        /// after this one is switched off.
        /// </summary>
        private void ChkLaunchApp12_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp12.IsOn)
            {
                ChkLaunchApp11.IsEnabled = false;
                ChkLaunchApp13.IsEnabled = false;
                ChkLaunchApp21.IsEnabled = false;
                ChkLaunchApp22.IsEnabled = false;
                ChkLaunchApp23.IsEnabled = false;
                ChkLaunchApp31.IsEnabled = false;
                ChkLaunchApp32.IsEnabled = false;
                ChkLaunchApp33.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp11.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
            }
        }
        /// <summary>
        /// Handler for ChkLaunchApp13. Like the others it never changes its own IsEnabled, so the
        /// toggle that is on stays usable for switching it back off.
        /// </summary>
        private void ChkLaunchApp13_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp13.IsOn)
            {
                ChkLaunchApp11.IsEnabled = false;
                ChkLaunchApp12.IsEnabled = false;
                ChkLaunchApp21.IsEnabled = false;
                ChkLaunchApp22.IsEnabled = false;
                ChkLaunchApp23.IsEnabled = false;
                ChkLaunchApp31.IsEnabled = false;
                ChkLaunchApp32.IsEnabled = false;
                ChkLaunchApp33.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp11.IsEnabled = true;
                ChkLaunchApp12.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
            }
        }
        /// <summary>
        /// Handler for ChkLaunchApp21, whose number SaveSetting stores as 21 when this toggle is
        /// the first one on in its order.
        /// </summary>
        private void ChkLaunchApp21_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp21.IsOn)
            {
                ChkLaunchApp11.IsEnabled = false;
                ChkLaunchApp12.IsEnabled = false;
                ChkLaunchApp13.IsEnabled = false;
                ChkLaunchApp22.IsEnabled = false;
                ChkLaunchApp23.IsEnabled = false;
                ChkLaunchApp31.IsEnabled = false;
                ChkLaunchApp32.IsEnabled = false;
                ChkLaunchApp33.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp11.IsEnabled = true;
                ChkLaunchApp12.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
            }
        }
        /// <summary>
        /// Handler for ChkLaunchApp22. Forcing ChkShowLauncher on here lets the startup choice
        /// survive a save, since with the launcher off SaveSetting would switch this toggle off and
        /// store 0.
        /// </summary>
        private void ChkLaunchApp22_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp22.IsOn)
            {
                ChkLaunchApp11.IsEnabled = false;
                ChkLaunchApp12.IsEnabled = false;
                ChkLaunchApp13.IsEnabled = false;
                ChkLaunchApp21.IsEnabled = false;
                ChkLaunchApp23.IsEnabled = false;
                ChkLaunchApp31.IsEnabled = false;
                ChkLaunchApp32.IsEnabled = false;
                ChkLaunchApp33.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp11.IsEnabled = true;
                ChkLaunchApp12.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
            }
        }
        /// <summary>
        /// Handler for ChkLaunchApp23. While it is on, it disables 11, 12, 13, 21, 22 and the three
        /// toggles numbered 31 to 33.
        /// </summary>
        private void ChkLaunchApp23_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp23.IsOn)
            {
                ChkLaunchApp11.IsEnabled = false;
                ChkLaunchApp12.IsEnabled = false;
                ChkLaunchApp13.IsEnabled = false;
                ChkLaunchApp21.IsEnabled = false;
                ChkLaunchApp22.IsEnabled = false;
                ChkLaunchApp31.IsEnabled = false;
                ChkLaunchApp32.IsEnabled = false;
                ChkLaunchApp33.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp11.IsEnabled = true;
                ChkLaunchApp12.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
            }
        }
        /// <summary>
        /// Handler for ChkLaunchApp31. SaveSetting checks this toggle after the six toggles
        /// numbered 11 to 23, so 31 is stored only when those are all off.
        /// </summary>
        private void ChkLaunchApp31_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp31.IsOn)
            {
                ChkLaunchApp11.IsEnabled = false;
                ChkLaunchApp12.IsEnabled = false;
                ChkLaunchApp13.IsEnabled = false;
                ChkLaunchApp21.IsEnabled = false;
                ChkLaunchApp22.IsEnabled = false;
                ChkLaunchApp23.IsEnabled = false;
                ChkLaunchApp32.IsEnabled = false;
                ChkLaunchApp33.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp11.IsEnabled = true;
                ChkLaunchApp12.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
            }
        }
        /// <summary>
        /// Handler for ChkLaunchApp32, with 31 and 33 among the eight toggles it disables and
        /// re-enables.
        /// </summary>
        private void ChkLaunchApp32_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp32.IsOn)
            {
                ChkLaunchApp11.IsEnabled = false;
                ChkLaunchApp12.IsEnabled = false;
                ChkLaunchApp13.IsEnabled = false;
                ChkLaunchApp21.IsEnabled = false;
                ChkLaunchApp22.IsEnabled = false;
                ChkLaunchApp23.IsEnabled = false;
                ChkLaunchApp31.IsEnabled = false;
                ChkLaunchApp33.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp11.IsEnabled = true;
                ChkLaunchApp12.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
            }
        }
        /// <summary>
        /// Handler for ChkLaunchApp33, the last in SaveSetting's order. It is stored as 33 only
        /// when all eight other startup toggles are off.
        /// </summary>
        private void ChkLaunchApp33_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp33.IsOn)
            {
                ChkLaunchApp11.IsEnabled = false;
                ChkLaunchApp12.IsEnabled = false;
                ChkLaunchApp13.IsEnabled = false;
                ChkLaunchApp21.IsEnabled = false;
                ChkLaunchApp22.IsEnabled = false;
                ChkLaunchApp23.IsEnabled = false;
                ChkLaunchApp31.IsEnabled = false;
                ChkLaunchApp32.IsEnabled = false;
                ChkShowLauncher.IsOn = true;
            }
            else
            {
                ChkLaunchApp11.IsEnabled = true;
                ChkLaunchApp12.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
            }
        }
    }
}
