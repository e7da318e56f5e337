using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using System.Windows.Controls.Primitives;

using ComboBox = System.Windows.Controls.ComboBox;
using UserControl = System.Windows.Controls.UserControl;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Resources;
using Point = System.Windows.Point;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Forms.Application;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.Cryptography;
using System.IO;

using Path = System.IO.Path;
using static System.Environment;
using MahApps.Metro.Controls;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.Win32;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace LordeRa
{
    /// <summary>
    /// SettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingWindow : MetroWindow
    {
        /// <summary>
        /// Marks the file hidden every time the window opens. File.SetAttributes replaces the whole
        /// attribute set, so any other flags on the file, such as ReadOnly, are cleared. This call
        /// is outside the try below, so its catch does not cover it.
        /// </summary>
        private bool kiosk_mode = true;
        public SettingWindow()
        {
            InitializeComponent();
            Topmost = true;
            // English strings are merged first so that resource keys such as str_NoRegisteredApp2
            // resolve even before the stored language is applied further down.
            SetLanguage("en");

            System.Reflection.Assembly asm = System.Reflection.Assembly.GetEntryAssembly();
            File.SetAttributes(pwfile, FileAttributes.Hidden);
            // Every setting is loaded inside this one try. If any step throws, all later steps in
            // the block are skipped silently and those controls keep their XAML defaults.
            try
            {
                // For a key that is missing, GetValueString returns the empty string "", so a text
                // box simply shows blank.
                PathShowImg.Text = GetValueString("SETTINGS", "BG_image", inifile);

                NameLauncher1.Text = GetValueString("SETTINGS", "Launcher1Name", inifile);
                NameLauncher2.Text = GetValueString("SETTINGS", "Launcher2Name", inifile);
                NameLauncher3.Text = GetValueString("SETTINGS", "Launcher3Name", inifile);

                PathLaunchApp11.Text = GetValueString("SETTINGS", "LaunchApp11", inifile);
                PathLaunchApp12.Text = GetValueString("SETTINGS", "LaunchApp12", inifile);
                PathLaunchApp13.Text = GetValueString("SETTINGS", "LaunchApp13", inifile);
                NameLaunchApp11.Text = GetValueString("SETTINGS", "LaunchApp11Name", inifile);
                NameLaunchApp12.Text = GetValueString("SETTINGS", "LaunchApp12Name", inifile);
                NameLaunchApp13.Text = GetValueString("SETTINGS", "LaunchApp13Name", inifile);

                PathLaunchApp21.Text = GetValueString("SETTINGS", "LaunchApp21", inifile);
                PathLaunchApp22.Text = GetValueString("SETTINGS", "LaunchApp22", inifile);
                PathLaunchApp23.Text = GetValueString("SETTINGS", "LaunchApp23", inifile);
                NameLaunchApp21.Text = GetValueString("SETTINGS", "LaunchApp21Name", inifile);
                NameLaunchApp22.Text = GetValueString("SETTINGS", "LaunchApp22Name", inifile);
                NameLaunchApp23.Text = GetValueString("SETTINGS", "LaunchApp23Name", inifile);

                PathLaunchApp31.Text = GetValueString("SETTINGS", "LaunchApp31", inifile);
                PathLaunchApp32.Text = GetValueString("SETTINGS", "LaunchApp32", inifile);
                PathLaunchApp33.Text = GetValueString("SETTINGS", "LaunchApp33", inifile);
                NameLaunchApp31.Text = GetValueString("SETTINGS", "LaunchApp31Name", inifile);
                NameLaunchApp32.Text = GetValueString("SETTINGS", "LaunchApp32Name", inifile);
                NameLaunchApp33.Text = GetValueString("SETTINGS", "LaunchApp33Name", inifile);

                // The menu labels read the same ini keys as the launcher name boxes above, so the
                // two always start with equal text.
                NameLauncher1_menu.Text = GetValueString("SETTINGS", "Launcher1Name", inifile);
                NameLauncher2_menu.Text = GetValueString("SETTINGS", "Launcher2Name", inifile);
                NameLauncher3_menu.Text = GetValueString("SETTINGS", "Launcher3Name", inifile);

                if (GetValueString("SETTINGS", "ShowLauncher_startup", inifile) == "1")
                {
                    ChkShowLauncher.IsOn = true;
                }

                // The value picks at most one of the nine startup slots, "11" through "33". Any
                // other value, including empty, leaves all nine switches off. The ini file is read
                // again in each branch.
                if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "11")
                {
                    ChkLaunchApp11.IsOn = true;
                }
                else if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "12")
                {
                    ChkLaunchApp12.IsOn = true;
                }
                else if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "13")
                {
                    ChkLaunchApp13.IsOn = true;
                }
                else if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "21")
                {
                    ChkLaunchApp21.IsOn = true;
                }
                else if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "22")
                {
                    ChkLaunchApp22.IsOn = true;
                }
                else if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "23")
                {
                    ChkLaunchApp23.IsOn = true;
                }
                else if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "31")
                {
                    ChkLaunchApp31.IsOn = true;
                }
                else if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "32")
                {
                    ChkLaunchApp32.IsOn = true;
                }
                else if (GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile) == "33")
                {
                    ChkLaunchApp33.IsOn = true;
                }

                // A value of "1" under a LaunchAppNN_disable key turns on the matching
                // ChkLaunchAppNN_enable switch. A missing key or any other value leaves it off.
                if (GetValueString("SETTINGS", "LaunchApp11_disable", inifile) == "1")
                {
                    ChkLaunchApp11_enable.IsOn = true;
                }
                if (GetValueString("SETTINGS", "LaunchApp12_disable", inifile) == "1")
                {
                    ChkLaunchApp12_enable.IsOn = true;
                }
                if (GetValueString("SETTINGS", "LaunchApp13_disable", inifile) == "1")
                {
                    ChkLaunchApp13_enable.IsOn = true;
                }
                if (GetValueString("SETTINGS", "LaunchApp21_disable", inifile) == "1")
                {
                    ChkLaunchApp21_enable.IsOn = true;
                }
                if (GetValueString("SETTINGS", "LaunchApp22_disable", inifile) == "1")
                {
                    ChkLaunchApp22_enable.IsOn = true;
                }
                if (GetValueString("SETTINGS", "LaunchApp23_disable", inifile) == "1")
                {
                    ChkLaunchApp23_enable.IsOn = true;
                }
                if (GetValueString("SETTINGS", "LaunchApp31_disable", inifile) == "1")
                {
                    ChkLaunchApp31_enable.IsOn = true;
                }
                if (GetValueString("SETTINGS", "LaunchApp32_disable", inifile) == "1")
                {
                    ChkLaunchApp32_enable.IsOn = true;
                }
                if (GetValueString("SETTINGS", "LaunchApp33_disable", inifile) == "1")
                {
                    ChkLaunchApp33_enable.IsOn = true;
                }

                // When the icon setting is off, the icon preview is dimmed to 0.2 opacity instead
                // of being hidden.
                if (GetValueString("SETTINGS", "Launcher1_icon", inifile) == "1")
                {
                    ChkLauncher1_icon.IsOn = true;
                }
                else
                {
                    Launcher1_icon.Opacity = 0.2;
                }
                if (GetValueString("SETTINGS", "Launcher2_icon", inifile) == "1")
                {
                    ChkLauncher2_icon.IsOn = true;
                }
                else
                {
                    Launcher2_icon.Opacity = 0.2;
                }
                if (GetValueString("SETTINGS", "Launcher3_icon", inifile) == "1")
                {
                    ChkLauncher3_icon.IsOn = true;
                }
                else
                {
                    Launcher3_icon.Opacity = 0.2;
                }
                
                if (GetValueString("SETTINGS", "24Hour_enabled", inifile) == "1")
                {
                   Chk24Hour.IsOn = true;
                }
                
                // A missing or non-numeric value selects index 0. languageComboBoxSelectionChanged
                // maps 0 to "en" and 1 to "ja". When the index differs from the current selection,
                // setting it raises that handler, which merges the chosen string dictionary.
                languageComboBox.SelectedIndex = int.TryParse(GetValueString("SETTINGS", "Language", inifile), out int language) ? language : 0;

                // The policy must be set before CurrentPrincipal is read. Under the default policy
                // the principal is not a WindowsPrincipal, and the cast below would throw.
                System.Threading.Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                if (((System.Security.Principal.WindowsPrincipal)System.Threading.Thread.CurrentPrincipal).IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator) == true)
                {
                    // Only administrators get this section. For other users the policy switches
                    // keep their XAML defaults and the path boxes keep their default watermark.
                    // Because the language is applied just above, the watermark text is in the
                    // selected language.
                    PathLaunchApp11.Watermark = Resources["str_NoRegisteredApp2"];
                    PathLaunchApp12.Watermark = Resources["str_NoRegisteredApp2"];
                    PathLaunchApp13.Watermark = Resources["str_NoRegisteredApp2"];
                    PathLaunchApp21.Watermark = Resources["str_NoRegisteredApp2"];
                    PathLaunchApp22.Watermark = Resources["str_NoRegisteredApp2"];
                    PathLaunchApp23.Watermark = Resources["str_NoRegisteredApp2"];
                    PathLaunchApp31.Watermark = Resources["str_NoRegisteredApp2"];
                    PathLaunchApp32.Watermark = Resources["str_NoRegisteredApp2"];
                    PathLaunchApp33.Watermark = Resources["str_NoRegisteredApp2"];

                    // Each policy switch below shows as on unless the stored value equals the one
                    // that applies the restriction. For DisableMSI that value is "2"; for most of
                    // the others it is "1".
                    Enable_install_flag = GetRegKeyLM(@"SOFTWARE\Policies\Microsoft\Windows\Installer", "DisableMSI");
                    if (Enable_install_flag != "2")
                    {
                        Enable_install.IsOn = true;
                    }

                    Enable_uninstall_flag = GetRegKeyCU(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Programs", "NoProgramsAndFeatures");
                    if (Enable_uninstall_flag != "1")
                    {
                        Enable_uninstall.IsOn = true;
                    }

                    Enable_autorun_flag = GetRegKeyCU(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\AutoplayHandlers", "DisableAutoplay");
                    if (Enable_autorun_flag != "1")
                    {
                        Enable_autorun.IsOn = true;
                    }

                    Enable_TaskManager_flag = GetRegKeyCU(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "DisableTaskMgr");
                    if (Enable_TaskManager_flag != "1")
                    {
                        Enable_TaskManager.IsOn = true;
                    }

                    Enable_desktop_taskbar_flag = GetRegKeyCU(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoWinKeys");
                    // Both NoWinKeys and TaskbarLockAll must differ from "1" for this switch to
                    // show as on.
                    if (Enable_desktop_taskbar_flag != "1" && GetRegKeyCU(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "TaskbarLockAll") != "1")
                    {
                        Enable_desktop_taskbar.IsOn = true;
                    }

                    Enable_shutdown_flag = GetRegKeyLM(@"SOFTWARE\Microsoft\PolicyManager\default\Start\HidePowerButton", "value");
                    if (Enable_shutdown_flag != "1")
                    {
                        Enable_shutdown.IsOn = true;
                    }

                    Enable_WindowsSettings_flag = GetRegKeyCU(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoControlPanel");
                    if (Enable_WindowsSettings_flag != "1")
                    {
                        Enable_WindowsSettings.IsOn = true;
                    }

                    Enable_registry_changes_flag = GetRegKeyLM(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options\regedit.exe", "Debugger");
                    // The match is an exact string comparison against the whole Debugger value.
                    if (Enable_registry_changes_flag !=  "ntsd -c q")
                    {
                        Enable_registry_changes.IsOn = true;
                    }

                    Enable_password_change_flag = GetRegKeyCU(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", "DisableChangePassword");
                    if (Enable_password_change_flag != "1")
                    {
                        Enable_password_change.IsOn = true;
                    }
                }
                
                // A missing or unparsable value falls back to 0.
                Btn_trans_slide.Value = double.TryParse(GetValueString("SETTINGS", "Btn_transparent", inifile), out double btnTransparent) ? btnTransparent : 0;
                DateTimeColor_slide.Value = double.TryParse(GetValueString("SETTINGS", "DateTimeColor", inifile), out double dateTimeColor) ? dateTimeColor : 0;
                // "RoomNameColor" has no fallback of its own: a missing key yields "", and
                // double.Parse throws on it, so the room-name color takes the date/time slider
                // value. double.Parse reads the string using the current culture.
                try
                {
                    RoomNameColor_slide.Value = double.Parse(GetValueString("SETTINGS", "RoomNameColor", inifile));
                }
                catch
                {
                    RoomNameColor_slide.Value = DateTimeColor_slide.Value;
                }
                RoomName.Text = GetValueString("SETTINGS", "RoomName", inifile);
                // Only "0" selects the right position. Any other value, including a missing key,
                // selects left.
                if (GetValueString("SETTINGS", "RoomNameposition", inifile) == "0")
                {
                    RoomName_right.IsChecked = true;
                }
                else
                {
                    RoomName_left.IsChecked = true;
                }

                // The flag is written back to "0" before the security page is opened, so the
                // security page is shown on one opening only. Every other opening starts on the
                // meet page.
                if (GetValueString("SETTINGS", "needAdmin", inifile) == "1")
                {
                    WriteValueString("SETTINGS", "needAdmin", "0", inifile);

                    BtnlistItemSecurity_Clicked();
                }
                else
                {
                    BtnlistItemMeet_pressed();
                }

                AppVersion.Content = "Ver. " + System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location).FileVersion; // 「1.0.0.0」

                // These defaults are set before the ini keys are read so that the values below
                // override them. The Show_ boxes start checked and are cleared only by an explicit
                // "0", so a missing key means the item is shown. The Enable_ switches are turned
                // on only by "1".
                Enable_Reset.IsOn = false;
                Enable_CloseApp.IsEnabled = false;
                Enable_Clear_Edge.IsEnabled = false;
                Enable_Clear_Chrome.IsEnabled = false;
                Enable_Delete_Recycle.IsEnabled = false;
                Enable_Delete_Download.IsEnabled = false;
                Show_CloseApp.IsChecked = true;
                Show_Clear_Edge.IsChecked = true;
                Show_Clear_Chrome.IsChecked = true;
                Show_Delete_Recycle.IsChecked = true;
                Show_Delete_Download.IsChecked = true;
                Show_CloseApp.IsEnabled = false;
                Show_Clear_Edge.IsEnabled = false;
                Show_Clear_Chrome.IsEnabled = false;
                Show_Delete_Recycle.IsEnabled = false;
                Show_Delete_Download.IsEnabled = false;

                if (GetValueString("SETTINGS", "Enable_CloseApp", inifile) == "1")
                {
                    Enable_CloseApp.IsOn = true;
                }
                if (GetValueString("SETTINGS", "Enable_Clear_Edge", inifile) == "1")
                {
                    Enable_Clear_Edge.IsOn = true;
                }
                if (GetValueString("SETTINGS", "Enable_Clear_Chrome", inifile) == "1")
                {
                    Enable_Clear_Chrome.IsOn = true;
                }
                if (GetValueString("SETTINGS", "Enable_Delete_Recycle", inifile) == "1")
                {
                    Enable_Delete_Recycle.IsOn = true;
                }
                if (GetValueString("SETTINGS", "Enable_Delete_Download", inifile) == "1")
                {
                    Enable_Delete_Download.IsOn = true;
                }
                if (GetValueString("SETTINGS", "Show_CloseApp", inifile) == "0")
                {
                    Show_CloseApp.IsChecked = false;
                }
                if (GetValueString("SETTINGS", "Show_Clear_Edge", inifile) == "0")
                {
                    Show_Clear_Edge.IsChecked = false;
                }
                if (GetValueString("SETTINGS", "Show_Clear_Chrome", inifile) == "0")
                {
                    Show_Clear_Chrome.IsChecked = false;
                }
                if (GetValueString("SETTINGS", "Show_Delete_Recycle", inifile) == "0")
                {
                    Show_Delete_Recycle.IsChecked = false;
                }
                if (GetValueString("SETTINGS", "Show_Delete_Download", inifile) == "0")
                {
                    Show_Delete_Download.IsChecked = false;
                }
                if (GetValueString("SETTINGS", "Enable_Reset", inifile) == "1")
                {
                    Enable_Reset.IsOn = true;
                }

                if (GetValueString("SETTINGS", "ShowClose", inifile) == "1")
                {
                    ChkShowClose.IsOn = true;
                }
                if(GetValueString("SETTINGS","ShowSettingBtn",inifile) == "1")
                {
                    ChkShowSettingBtn.IsOn = true;
                }
            }
            catch
            { }

            // Each icon slot is loaded in its own try, so a failure in one slot does not stop the
            // other two.
            try
            {
                GetIconImage("1");
            }
            catch
            {
            }
            try
            {
                GetIconImage("2");
            }
            catch
            {
            }
            try
            {
                GetIconImage("3");
            }
            catch
            {
            }


            // Lets the window be dragged by pressing the left button anywhere on it. DragMove is
            // valid here because this handler runs only while the left button is down.
            MouseLeftButtonDown += (sender, e) => {
                DragMove();
            };
        }

        /// <summary>
        /// Each call adds another dictionary and never removes the earlier ones. WPF looks up
        /// merged dictionaries from the last added to the first, so the newest language wins for
        /// every key it defines.
        /// </summary>
        private void SetLanguage(string cultureCode)
        {
            var rd = new ResourceDictionary();
            rd.Source = new Uri("Resources/StringResource." + cultureCode + ".xaml", UriKind.Relative);
            Resources.MergedDictionaries.Add(rd);
        }

        private void languageComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cultureCodeList = new string[] { "en", "ja" };
            SetLanguage(cultureCodeList[languageComboBox.SelectedIndex]);
        }
        
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Reads one ini value into a buffer of 1024 characters; longer values come back cut to fit
        /// the buffer. A missing key or file yields "", the default passed to the call. The method
        /// returns null only if the native call itself throws.
        /// </summary>
        public static string GetValueString(string section, string key, string fileName)
        {
            // StringBuilderオブジェクトを用意
            StringBuilder stringBuilder = new StringBuilder(1024);

            try
            {
                GetPrivateProfileString(
                    section,
                    key,
                    "",
                    stringBuilder,
                    System.Convert.ToUInt32(stringBuilder.Capacity),
                    fileName
                );
            }
            catch (System.Exception)
            {
                return null;
            }
            // 取得した文字列を返す
            return stringBuilder.ToString();
        }

        // 指定のinifileに値を書き込むサンプル
        public static bool WriteValueString(string section, string key, string value, string fileName)
        {
            try
            {
                // 書き込み成功の場合はtrueを返す
                return WritePrivateProfileString(
                    section,
                    key,
                    value,
                    fileName
                );
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private void BtnShowImg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // The title says "アプリを選択" although the filter offers image files.
                openFileDialog.Filter = "画像ファイル (*.png, *.jpg)|*.png;*.jpg";
                openFileDialog.Title = "アプリを選択";

                //カレントディレクトリ設定
                string d = PathShowImg.Text;
                // A path without any backslash, including an empty box, is replaced by the
                // executable's path, so the dialog opens in the program's folder.
                if (!d.Contains(@"\"))
                {
                    d = Application.ExecutablePath;
                }
                // The text is cut after the last backslash to get the folder. For example,
                // "C:\img\bg.png" has its last backslash at index 6, and Remove(7) leaves
                // "C:\img\".
                int p = d.LastIndexOf(@"\");
                d = d.Remove(p + 1);
                openFileDialog.InitialDirectory = d;

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathShowImg.Text = openFileDialog.FileName;
                }

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The nine BtnLaunchAppNN_Click handlers differ only in which slot's controls they use. On
        /// OK, each one sets the path, then the display name, then the icon. If loading the icon
        /// fails, the new path and name are kept and the exception is swallowed.
        /// </summary>
        private void BtnLaunchApp11_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp11.Text.Length > 0)
                {
                    int p = PathLaunchApp11.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp11.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp11.Text = openFileDialog.FileName;

                    // The display name is the file name without its extension; for example,
                    // "C:\Tools\calc.exe" gives "calc".
                    NameLaunchApp11.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    // The ShellFile is disposed once the BitmapSource has been taken from its
                    // thumbnail. IconOnly asks the shell for the file's icon rather than a preview
                    // of its content.
                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher11.Source = file.Thumbnail.BitmapSource;
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void BtnLaunchApp12_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp12.Text.Length > 0)
                {
                    // Same folder rule as the first slot: text with no backslash gives "".
                    int p = PathLaunchApp12.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp12.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp12.Text = openFileDialog.FileName;

                    NameLaunchApp12.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher12.Source = file.Thumbnail.BitmapSource;
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void BtnLaunchApp13_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp13.Text.Length > 0)
                {
                    // Same folder rule as the first slot: text with no backslash gives "".
                    int p = PathLaunchApp13.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp13.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp13.Text = openFileDialog.FileName;

                    NameLaunchApp13.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher13.Source = file.Thumbnail.BitmapSource;
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void BtnLaunchApp21_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp21.Text.Length > 0)
                {
                    // Same folder rule as the first slot: text with no backslash gives "".
                    int p = PathLaunchApp21.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp21.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp21.Text = openFileDialog.FileName;

                    NameLaunchApp21.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher21.Source = file.Thumbnail.BitmapSource;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void BtnLaunchApp22_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp22.Text.Length > 0)
                {
                    // Same folder rule as the first slot: text with no backslash gives "".
                    int p = PathLaunchApp22.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp22.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp22.Text = openFileDialog.FileName;

                    NameLaunchApp22.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher22.Source = file.Thumbnail.BitmapSource;
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void BtnLaunchApp23_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp23.Text.Length > 0)
                {
                    // Same folder rule as the first slot: text with no backslash gives "".
                    int p = PathLaunchApp23.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp23.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp23.Text = openFileDialog.FileName;

                    NameLaunchApp23.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher23.Source = file.Thumbnail.BitmapSource;
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void BtnLaunchApp31_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp31.Text.Length > 0)
                {
                    // Same folder rule as the first slot: text with no backslash gives "".
                    int p = PathLaunchApp31.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp31.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp31.Text = openFileDialog.FileName;

                    NameLaunchApp31.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher31.Source = file.Thumbnail.BitmapSource;
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void BtnLaunchApp32_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp32.Text.Length > 0)
                {
                    // Same folder rule as the first slot: text with no backslash gives "".
                    int p = PathLaunchApp32.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp32.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp32.Text = openFileDialog.FileName;

                    NameLaunchApp32.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher32.Source = file.Thumbnail.BitmapSource;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void BtnLaunchApp33_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "file (*.exe,*.lnk)|*.exe;*.lnk|All files (*.*)|*.*";
                openFileDialog.Title = "Select application";

                //カレントディレクトリ設定
                if (PathLaunchApp33.Text.Length > 0)
                {
                    // Same folder rule as the first slot: text with no backslash gives "".
                    int p = PathLaunchApp33.Text.LastIndexOf(@"\");
                    string d = PathLaunchApp33.Text.Remove(p + 1);
                    openFileDialog.InitialDirectory = d;
                }

                bool? result = openFileDialog.ShowDialog();
                //ダイアログボックスを表示し、OKボタンが選択された場合は、選択されたファイルパスをテキストボックスに表示
                if (result == true)
                {
                    PathLaunchApp33.Text = openFileDialog.FileName;

                    NameLaunchApp33.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                    using (ShellFile file = ShellFile.FromFilePath(openFileDialog.FileName))
                    {
                        file.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImgLauncher33.Source = file.Thumbnail.BitmapSource;
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        #region OKボタン
        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // The settings are saved first. On a window opened with ShowDialog, setting
            // DialogResult closes the window at once, so nothing placed after it can be relied on
            // to run before the close.
            SaveSetting();

            DialogResult = true;
            Close();
        }
        #endregion


    }
}
