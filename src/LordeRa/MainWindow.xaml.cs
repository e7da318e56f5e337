/*
 * Runs a full-screen WPF launcher with three group tiles, each of which expands into a panel of up
 * to three application buttons, plus a clock, a room name and a background, all configured through
 * an ini file read with SettingWindow. Most settings are copied into fields when the window is
 * built, while LaunchState and a few others are read again each time they are used. LauncherView0
 * writes the chosen group to LaunchState before building that group, and the slot click helpers
 * read it back to pick which configured path to start. ShowAppIcon animates the tiles, and the
 * IsEnabled flags of Btn21, Btn22 and Btn23 record which group panel is open. A one-second timer
 * refreshes the clock and can force the settings dialog open; accepting settings restarts the
 * process so the fields are read again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Security.Principal;
using System.Windows.Interop;
using System.Timers;
using Microsoft.WindowsAPICodePack.Shell;

namespace LordeRa
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// This FindWindow returns the window handle as an int. SettingButton_Click compares it
        /// with 0, and WindowMinimize(string) casts it to IntPtr.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Brings a window found by title to the front; WindowMinimize(string) calls it on the
        /// handle from FindWindow.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// The handle is declared as int so it accepts FindWindow's int result directly.
        /// SettingButton_Click uses this with WM_SYSCOMMAND and SC_CLOSE.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);
        /// <summary>
        /// WM_SYSCOMMAND with SC_CLOSE asks a window to close as if Close had been chosen from its
        /// system menu. These are the standard Win32 values.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_CLOSE = 0xF060;
        /// <summary>
        /// Injects synthetic key events. HistoryButton_Click, HistoryButton_Up and WindowMinimize
        /// build their keyboard shortcuts from single down and up calls to it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        /// <summary>
        /// Frees the GDI bitmap handle that MultiIconImage gets from Bitmap.GetHbitmap, once the
        /// handle has been copied into a WPF BitmapSource.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// VK_MENU is the Win32 virtual-key code for Alt. The keyboard calls below take their key
        /// codes from KeyInterop.VirtualKeyFromKey.
        /// </summary>
        private const int VK_MENU = 18;
        /// <summary>
        /// Values for keybd_event's dwFlags: 0 presses the key and 2 releases it.
        /// </summary>
        private const int KEYEVENTF_KEYDOWN = 0;
        private const int KEYEVENTF_KEYUP = 2;

        /// <summary>
        /// The constructor sets this from ButtonDuration, in milliseconds. ShowAppIcon declares its
        /// own local duration (default 100) and parses ButtonDuration again, so the animations take
        /// their length from that local.
        /// </summary>
        private double duration = 240;
        /// <summary>
        /// "1" selects the 24-hour clock. Any other value gives a 12-hour clock with AM/PM in
        /// labelTime2. It stays "1" until the constructor or Timer_Tick reads 24Hour_enabled.
        /// </summary>
        private string Chk24Hour = "1";
        /// <summary>
        /// This field is static, so it is set before the instance field initializers below, which
        /// all pass it to GetValueString.
        /// </summary>
        private static string inifile = SettingWindow.inifile;
        private string launchFlag = "0";
        /// <summary>
        /// Field initializers run before the constructor body, so every value below is a snapshot
        /// of the ini file taken when the window is built. Code that needs the current value reads
        /// the key again; for example, the slot helpers re-read launch paths to keep their
        /// arguments.
        /// </summary>
        private string bg_image = SettingWindow.GetValueString("SETTINGS", "BG_image", inifile);
        /// <summary>
        /// Captions for the three group tiles. They appear in labelBtn1 to labelBtn3 and, when a
        /// group opens, in that group's panel header label.
        /// </summary>
        private string launcher1Name = SettingWindow.GetValueString("SETTINGS", "Launcher1Name", inifile);
        private string launcher2Name = SettingWindow.GetValueString("SETTINGS", "Launcher2Name", inifile);
        private string launcher3Name = SettingWindow.GetValueString("SETTINGS", "Launcher3Name", inifile);
        /// <summary>
        /// "1" shows the custom picture named in BtnImageN on tile N. Any other value draws a
        /// composite of the group's app icons with MultiIconImage.
        /// </summary>
        private string launcher1_icon = SettingWindow.GetValueString("SETTINGS", "Launcher1_icon", inifile);
        private string launcher2_icon = SettingWindow.GetValueString("SETTINGS", "Launcher2_icon", inifile);
        private string launcher3_icon = SettingWindow.GetValueString("SETTINGS", "Launcher3_icon", inifile);
        /// <summary>
        /// File names or paths of the custom tile pictures. GetImage looks up a name that has no
        /// backslash in the executable's folder.
        /// </summary>
        private string btnImage1 = SettingWindow.GetValueString("SETTINGS", "BtnImage1", inifile);
        private string btnImage2 = SettingWindow.GetValueString("SETTINGS", "BtnImage2", inifile);
        private string btnImage3 = SettingWindow.GetValueString("SETTINGS", "BtnImage3", inifile);

        /// <summary>
        /// Group 1's three slots. Each path may contain %UserDesktop% and may have arguments after
        /// ".exe". LauncherView1 rewrites these fields in place to the bare, expanded executable
        /// path so the shell can find its icon.
        /// </summary>
        private string launchApp11 = SettingWindow.GetValueString("SETTINGS", "LaunchApp11", inifile);
        private string launchApp12 = SettingWindow.GetValueString("SETTINGS", "LaunchApp12", inifile);
        private string launchApp13 = SettingWindow.GetValueString("SETTINGS", "LaunchApp13", inifile);
        /// <summary>
        /// Captions shown under each slot button of group 1.
        /// </summary>
        private string launchApp11Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp11Name", inifile);
        private string launchApp12Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp12Name", inifile);
        private string launchApp13Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp13Name", inifile);
        /// <summary>
        /// In the launcher code only the exact value "0" counts as enabled. LauncherView1 sets both
        /// the field and the ini key to "1" when a slot's icon can't be loaded.
        /// </summary>
        private string launchApp11_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp11_disable", inifile);
        private string launchApp12_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp12_disable", inifile);
        private string launchApp13_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp13_disable", inifile);

        /// <summary>
        /// Group 2's slots. The layout and rules are the same as group 1, and LauncherView2
        /// rewrites the paths.
        /// </summary>
        private string launchApp21 = SettingWindow.GetValueString("SETTINGS", "LaunchApp21", inifile);
        private string launchApp22 = SettingWindow.GetValueString("SETTINGS", "LaunchApp22", inifile);
        private string launchApp23 = SettingWindow.GetValueString("SETTINGS", "LaunchApp23", inifile);
        private string launchApp21Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp21Name", inifile);
        private string launchApp22Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp22Name", inifile);
        private string launchApp23Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp23Name", inifile);
        private string launchApp21_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp21_disable", inifile);
        private string launchApp22_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp22_disable", inifile);
        private string launchApp23_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp23_disable", inifile);

        /// <summary>
        /// Group 3's slots, rewritten by LauncherView3.
        /// </summary>
        private string launchApp31 = SettingWindow.GetValueString("SETTINGS", "LaunchApp31", inifile);
        private string launchApp32 = SettingWindow.GetValueString("SETTINGS", "LaunchApp32", inifile);
        private string launchApp33 = SettingWindow.GetValueString("SETTINGS", "LaunchApp33", inifile);
        private string launchApp31Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp31Name", inifile);
        private string launchApp32Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp32Name", inifile);
        private string launchApp33Name = SettingWindow.GetValueString("SETTINGS", "LaunchApp33Name", inifile);
        private string launchApp31_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp31_disable", inifile);
        private string launchApp32_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp32_disable", inifile);
        private string launchApp33_disable = SettingWindow.GetValueString("SETTINGS", "LaunchApp33_disable", inifile);
        /// <summary>
        /// Language index: 1 means Japanese and anything else English. TryParse leaves it at 0 when
        /// the Language key is not a number.
        /// </summary>
        private int lang;
        /// <summary>
        /// Used only by the Alt+Tab history feature through timer_Tick2. The clock runs on a
        /// separate timer created in the constructor.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Alpha for the grey tile backgrounds, from 0 to 255. It stays 80 until LauncherView0
        /// reads Btn_transparent.
        /// </summary>
        private byte Btn_trans = 80;
        /// <summary>
        /// Builds the borderless, maximized launcher and shows its home layout. It may start a
        /// configured startup app, then applies the clock, colour and room-name settings and starts
        /// the one-second clock timer.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            WindowStyle = WindowStyle.None;                                       //ウィンドウからアイコンやタイトルバーなどを消去
            WindowState = WindowState.Maximized;                                  //ウィンドウを最大化して表示   

            // The three group panels start transparent, disabled and hidden. ShowAppIcon reads
            // their IsEnabled as the record of which group is open, so all three must start false
            // for the home layout to be recognised.
            Btn21.Opacity = 0;
            Btn22.Opacity = 0;
            Btn23.Opacity = 0;
            Btn21.IsEnabled = false;
            Btn22.IsEnabled = false;
            Btn23.IsEnabled = false;
            Btn21.Visibility = Visibility.Hidden;
            Btn22.Visibility = Visibility.Hidden;
            Btn23.Visibility = Visibility.Hidden;
            // Loads the images and captions, then runs LauncherView0("0"). That also writes
            // LaunchState=0, so no group counts as open after a restart.
            LauncherView("0");
            try
            {
                // The startup key is built from LaunchApp_startup_enabled; for example, a value of
                // "21" gives "LaunchApp21", whose path is then read. An empty path or a _disable
                // value of "1" skips the launch. Any exception, such as one from Process.Start, is
                // swallowed so the window still opens.
                string startupApp = "LaunchApp" + SettingWindow.GetValueString("SETTINGS", "LaunchApp_startup_enabled", inifile);
                string launchApp = SettingWindow.GetValueString("SETTINGS", startupApp, inifile);
                if (launchApp.Length > 0 && SettingWindow.GetValueString("SETTINGS", startupApp + "_disable", inifile) != "1")
                {
                    OpenApp(launchApp);
                    // After a startup launch the small HomeLauncher window appears, just as after
                    // a launch from a slot.
                    HomeLauncherView();
                }
            }
            catch
            {
            }
            // ShowClose="1" hides the Close item of the main context menu. SettingButton_Click
            // checks it again after the settings dialog closes.
            if (SettingWindow.GetValueString("SETTINGS", "ShowClose", inifile) == "1")
            {
                contextMenu_main_close.Visibility = Visibility.Hidden;
            }

            CultureInfo cultureInfo = new CultureInfo("en-US");
            // Grey levels for the clock text (date_t) and the room name (t). They stay 255, which
            // is white, if reading the settings below fails.
            byte date_t = 255;
            byte t = 255;
            try
            {
                // If ButtonDuration doesn't parse, control jumps to the catch before Chk24Hour,
                // Language and the colours are read. The text is then white, 24-hour and English,
                // and the catch writes 240 so the next start parses.
                duration = double.Parse(SettingWindow.GetValueString("SETTINGS", "ButtonDuration", inifile));
                Chk24Hour = SettingWindow.GetValueString("SETTINGS", "24Hour_enabled", inifile);
                int.TryParse(SettingWindow.GetValueString("SETTINGS", "Language", inifile), out lang);
                // DateTimeColor is a darkness percentage, and the grey is 255 - pct*255/100. For
                // example, 0 gives 255 (white), 40 gives 255-102 = 153, and 100 gives 0 (black). A
                // non-numeric value counts as 0; values above 100 wrap in the byte cast.
                int date_g = (int.TryParse(SettingWindow.GetValueString("SETTINGS", "DateTimeColor", inifile), out int dateTimeColor) ? dateTimeColor : 0) * 255 / 100;
                date_t = (byte)(255 - date_g);
                // The room name uses the same percentage scale, starting from 80. If RoomNameColor
                // doesn't parse, DateTimeColor is used instead, and if that fails as well,
                // int.Parse throws to the outer catch.
                int r = 80;
                try
                {
                    r = int.Parse(SettingWindow.GetValueString("SETTINGS", "RoomNameColor", inifile));
                }
                catch
                {
                    r = int.Parse(SettingWindow.GetValueString("SETTINGS", "DateTimeColor", inifile));
                }
                int rr = r * 255 / 100;
                t = (byte)(255 - rr);
                // ShowSettingBtn="1" shows the settings button on a fully transparent background
                // (alpha 0). ShowAppIcon makes the same choice again whenever the layout changes.
                if (SettingWindow.GetValueString("SETTINGS", "ShowSettingBtn", inifile) == "1")
                {
                    SettingBtn.Visibility = Visibility.Visible;
                    Btn_setting_bg.Background = new System.Windows.Media.SolidColorBrush(Color.FromArgb(0, 128, 128, 128));
                }
            }
            catch
            {
                SettingWindow.WriteValueString("SETTINGS", "ButtonDuration", "240", inifile);
            }

            // The clock is formatted once here so it shows before the first tick. Timer_Tick
            // repeats this logic every second.
            if (lang == 1)      // Lang == 1:日本語
            {
                cultureInfo = new CultureInfo("ja-JP");
                // The date is formatted with ja-JP, so the weekday in parentheses is the Japanese
                // abbreviation. After that, the culture changes only for formatting the time.
                labelDate.Content = System.DateTime.Now.ToString("yyyy年MM月dd日(ddd)", cultureInfo);
                if (Chk24Hour == "1")       // 24Hour == 1:24時間表記
                {
                    // The en-GB short time pattern is "HH:mm", e.g. "09:05". Removing the leading
                    // zero gives "9:05", and the AM/PM label is emptied.
                    cultureInfo = new CultureInfo("en-GB");
                    labelTime1.Content = System.DateTime.Now.ToString("t", cultureInfo);
                    if (labelTime1.Content.ToString().Substring(0, 1) == "0")
                    {
                        labelTime1.Content = labelTime1.Content.ToString().Remove(0, 1);        // 頭の0を削除
                    }
                    labelTime2.Content = "";
                }
                else
                {
                    // The en-US short time pattern is "h:mm tt", e.g. "9:05 AM" or "10:05 PM".
                    // Dropping the last three characters leaves the hour and minutes, and the last
                    // two characters give the AM/PM marker, whether the hour has one digit or two.
                    cultureInfo = new CultureInfo("en-US");
                    string labelTime = System.DateTime.Now.ToString("t", cultureInfo);
                    labelTime1.Content = labelTime.Substring(0, labelTime.Length - 3);        //桁数可変のため、Substring でラベル生成
                    labelTime2.Content = labelTime.Substring(labelTime.Length - 2, 2);
                }
            }
            else   // Langが1以外は英語表示
            {
                if (Chk24Hour == "1")       // 24Hour == 1:24時間表記
                {
                    // English with the 24-hour clock uses en-GB for both the time and the date.
                    cultureInfo = new CultureInfo("en-GB");
                    labelTime1.Content = System.DateTime.Now.ToString("t", cultureInfo);
                    if (labelTime1.Content.ToString().Substring(0, 1) == "0")
                    {
                        labelTime1.Content = labelTime1.Content.ToString().Remove(0, 1);        // 頭の0を削除
                    }
                    labelTime2.Content = "";
                    // en-GB date order: weekday, then day, month and year.
                    labelDate.Content = System.DateTime.Now.ToString("ddd, d MMM. yyyy", cultureInfo);
                }
                else
                {
                    // English with the 12-hour clock uses en-US for both labels.
                    cultureInfo = new CultureInfo("en-US");
                    string labelTime = System.DateTime.Now.ToString("t", cultureInfo);
                    labelTime1.Content = labelTime.Substring(0, labelTime.Length - 3);        //桁数可変のため、Substring でラベル生成
                    labelTime2.Content = labelTime.Substring(labelTime.Length - 2, 2);
                    // US date order: weekday, month, day, year.
                    labelDate.Content = System.DateTime.Now.ToString("ddd, MMM d, yyyy", cultureInfo);
                }
            }
            try
            {
                // All clock text shares the date_t grey. The border uses alpha 240, so it is
                // slightly see-through.
                labelTime1.Foreground = new SolidColorBrush(Color.FromArgb(255, date_t, date_t, date_t));
                labelTime2.Foreground = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, date_t, date_t, date_t));
                labelDate.Foreground = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, date_t, date_t, date_t));
                DateTimeBorder.BorderBrush = new System.Windows.Media.SolidColorBrush(Color.FromArgb(240, date_t, date_t, date_t));
                // The room name has its own grey, t, taken from RoomNameColor or DateTimeColor.
                RoomName.Foreground = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, t, t, t));
                RoomName.Text = SettingWindow.GetValueString("SETTINGS", "RoomName", inifile);
                // Any RoomNameposition other than "0" aligns the room name to the left.
                if (SettingWindow.GetValueString("SETTINGS", "RoomNameposition", inifile) != "0")
                {
                    RoomNamePosition.HorizontalAlignment = HorizontalAlignment.Left;
                    RoomName.HorizontalAlignment = HorizontalAlignment.Left;
                }

                // A new local timer, separate from the timer field, calls Timer_Tick once a second
                // for the clock and the administrator check.
                System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
                timer.Tick += new EventHandler(Timer_Tick);
                timer.Interval = new TimeSpan(0, 0, 1);//1sec
                timer.Start();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Called every second from Timer_Tick. When the process is in the Windows Administrators
        /// role and needAdmin is "1", it minimizes the launcher and opens the settings window
        /// modally on top. Accepting restarts the process; cancelling maximizes the launcher again,
        /// and the next tick opens the dialog again while both conditions still hold. Exceptions
        /// are swallowed.
        /// </summary>
        private void ShowLockDown()
        {
            try
            {
                // With the WindowsPrincipal policy, Thread.CurrentPrincipal is a WindowsPrincipal,
                // which the cast below needs.
                Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                // Under UAC, the Administrator role check succeeds only for an elevated process.
                // Both conditions must hold.
                if (((WindowsPrincipal)Thread.CurrentPrincipal).IsInRole(WindowsBuiltInRole.Administrator)
                    && (SettingWindow.GetValueString("SETTINGS", "needAdmin", inifile) == "1"))
                {
                    this.WindowState = WindowState.Minimized;
                    SettingWindow sw = new SettingWindow() { Topmost = true };
                    sw.ShowDialog();
                    if (sw.DialogResult == true)
                    {
                        // Shutting down and then calling Forms Application.Restart starts a fresh
                        // instance, whose field initializers read the updated ini file.
                        System.Windows.Application.Current.Shutdown();
                        System.Windows.Forms.Application.Restart();
                    }
                    else
                    {
                        this.WindowState = WindowState.Maximized;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Toggles group 1. If LaunchState in the ini file is not "1", the group opens; otherwise
        /// every group collapses to the home layout. The state comes from the file, not from the
        /// panels, so it relies on LauncherView0 having written it.
        /// </summary>
        private void OpenApp1Button_Click(object sender, RoutedEventArgs e)
        {
            if (SettingWindow.GetValueString("SETTINGS", "LaunchState", inifile) != "1")
            {
                LauncherView0("1");
            }
            else
            {
                LauncherView0("0");
            }
        }

        /// <summary>
        /// Toggles group 2 the same way, comparing LaunchState with "2".
        /// </summary>
        private void OpenApp2Button_Click(object sender, RoutedEventArgs e)
        {
            if (SettingWindow.GetValueString("SETTINGS", "LaunchState", inifile) != "2")
            {
                LauncherView0("2");
            }
            else
            {
                LauncherView0("0");
            }
        }

        /// <summary>
        /// Toggles group 3 the same way, comparing LaunchState with "3".
        /// </summary>
        private void OpenApp3Button_Click(object sender, RoutedEventArgs e)
        {
            if (SettingWindow.GetValueString("SETTINGS", "LaunchState", inifile) != "3")
            {
                LauncherView0("3");
            }
            else
            {
                LauncherView0("0");
            }
        }

        /// <summary>
        /// Slot 1 click: launch, collapse to home, then show HomeLauncher. The launch must come
        /// first, because LauncherView0("0") rewrites LaunchState, which the helper reads to choose
        /// the group.
        /// </summary>
        private void OpenApp21Button_Click(object sender, RoutedEventArgs e)
        {
            OpenApp21Button_Click();
            LauncherView0("0");
            HomeLauncherView();
        }

        /// <summary>
        /// Starts the app in slot 1 of the open group. The path is read fresh from the ini file
        /// rather than from launchAppN1, because LauncherView1 to LauncherView3 strip arguments
        /// from those fields. With LaunchState "0", the path stays empty, and the exception
        /// Process.Start throws for an empty file name is swallowed.
        /// </summary>
        private void OpenApp21Button_Click()
        {
            try
            {
                string launchApp = "";
                switch (SettingWindow.GetValueString("SETTINGS", "LaunchState", inifile))
                {
                    case "1":
                        launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp11", inifile);
                        break;

                    case "2":
                        launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp21", inifile);
                        break;

                    case "3":
                        launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp31", inifile);
                        break;
                }
                OpenApp(launchApp);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Slot 2 click, in the same order as slot 1: launch first, then collapse and show
        /// HomeLauncher.
        /// </summary>
        private void OpenApp22Button_Click(object sender, RoutedEventArgs e)
        {
            OpenApp22Button_Click();
            LauncherView0("0");
            HomeLauncherView();
        }

        /// <summary>
        /// Maps the middle slot back to its app, following how LauncherView1 to LauncherView3 pack
        /// two apps into slots 2 and 3. The usability tests use the field snapshots, including any
        /// auto-disable made while loading icons. The path itself is re-read from the ini file so
        /// that its arguments are kept.
        /// </summary>
        private void OpenApp22Button_Click()
        {
            try
            {
                string launchApp = "";
                switch (SettingWindow.GetValueString("SETTINGS", "LaunchState", inifile))
                {
                    case "1":
                        // Apps 1 and 2 usable and app 3 not (for example, app 3 empty): the
                        // packing copied app 1's icon into slot 2, so app 1 is launched.
                        if (launchApp11.Length > 0 && launchApp11_disable == "0" && launchApp12.Length > 0 && launchApp12_disable == "0")
                        {
                            if (launchApp13.Length == 0 || launchApp13_disable != "0")
                            {
                                launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp11", inifile);
                                break;
                            }
                        }
                        // Apps 1 and 3 usable and app 2 not: slot 2 also shows app 1.
                        if (launchApp11.Length > 0 && launchApp11_disable == "0" && (launchApp12.Length == 0 || launchApp12_disable != "0") && launchApp13.Length > 0 && launchApp13_disable == "0")
                        {
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp11", inifile);
                            break;
                        }
                        // Every other combination, including all three apps usable or only apps 2
                        // and 3, leaves app 2 in slot 2.
                        launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp12", inifile);
                        break;

                    // Group 2 follows the same mapping over LaunchApp21 to LaunchApp23.
                    case "2":
                        if (launchApp21.Length > 0 && launchApp21_disable == "0" && launchApp22.Length > 0 && launchApp22_disable == "0")
                        {
                            if (launchApp23.Length == 0 || launchApp23_disable != "0")
                            {
                                launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp21", inifile);
                                break;
                            }
                        }
                        if (launchApp21.Length > 0 && launchApp21_disable == "0" && (launchApp22.Length == 0 || launchApp22_disable != "0") && launchApp23.Length > 0 && launchApp23_disable == "0")
                        {
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp21", inifile);
                            break;
                        }
                        launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp22", inifile);
                        break;

                    // Group 3 follows the same mapping, written with if/else instead of early
                    // breaks.
                    case "3":
                        if (launchApp31.Length > 0 && launchApp31_disable == "0" && launchApp32.Length > 0 && launchApp32_disable == "0")
                        {
                            if (launchApp33.Length == 0 || launchApp33_disable != "0")
                            {
                                launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp31", inifile);
                                break;
                            }
                        }
                        if (launchApp31.Length > 0 && launchApp31_disable == "0" && (launchApp32.Length == 0 || launchApp32_disable != "0") && launchApp33.Length > 0 && launchApp33_disable == "0")
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp31", inifile);
                        else
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp32", inifile);
                        break;
                }
                OpenApp(launchApp);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Slot 3 click, in the same order: launch first, then collapse and show HomeLauncher.
        /// </summary>
        private void OpenApp23Button_Click(object sender, RoutedEventArgs e)
        {
            OpenApp23Button_Click();
            LauncherView0("0");
            HomeLauncherView();
        }

        /// <summary>
        /// Slot 3 shows app 2 only when exactly apps 1 and 2 are usable, because the packing moved
        /// app 2's icon there. In every other case it shows app 3, either in its own place or after
        /// apps 1 and 3 were packed.
        /// </summary>
        private void OpenApp23Button_Click()
        {
            try
            {
                string launchApp = "";
                switch (SettingWindow.GetValueString("SETTINGS", "LaunchState", inifile))
                {
                    case "1":
                        // For example, apps 1 and 2 with _disable "0" and app 3 empty means slot 3
                        // launches app 2; all three usable means it launches app 3.
                        if (launchApp11.Length > 0 && launchApp11_disable == "0" && launchApp12.Length > 0 && launchApp12_disable == "0" && (launchApp13.Length == 0 || launchApp13_disable != "0"))
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp12", inifile);
                        else
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp13", inifile);
                        break;

                    case "2":
                        if (launchApp21.Length > 0 && launchApp21_disable == "0" && launchApp22.Length > 0 && launchApp22_disable == "0" && (launchApp23.Length == 0 || launchApp23_disable != "0"))
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp22", inifile);
                        else
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp23", inifile);
                        break;

                    case "3":
                        if (launchApp31.Length > 0 && launchApp31_disable == "0" && launchApp32.Length > 0 && launchApp32_disable == "0" && (launchApp33.Length == 0 || launchApp33_disable != "0"))
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp32", inifile);
                        else
                            launchApp = SettingWindow.GetValueString("SETTINGS", "LaunchApp33", inifile);
                        break;
                }
                OpenApp(launchApp);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a configured entry. %UserDesktop% is replaced with the current user's desktop
        /// folder, and the text is then split into a program and its arguments at the last ".exe".
        /// Exceptions from Process.Start reach the caller; every caller shown wraps the call in
        /// try/catch.
        /// </summary>
        private void OpenApp(string launchApp)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            if (launchApp.Contains("%UserDesktop%"))
            {
                string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                launchApp = launchApp.Replace("%UserDesktop%", userDesktop);
            }

            // Splitting needs ".exe" after position 0 and at least one character after it. For
            // example, "C:\Tools\app.exe -x" (length 19, exePosi 12) gives FileName
            // "C:\Tools\app.exe" and Arguments "-x", skipping the one separator character. A path
            // ending in ".exe" or without it goes whole to FileName; the match is case-sensitive,
            // so ".EXE" is not split.
            int exePosi = launchApp.LastIndexOf(".exe");
            if (0 < exePosi && exePosi < launchApp.Length - 4)
            {
                psi.FileName = launchApp.Remove(exePosi + 4);
                psi.Arguments = launchApp.Substring(exePosi + 5);
            }
            else
            {
                psi.FileName = launchApp;
            }
            Process.Start(psi);
        }

        /// <summary>
        /// Controls access to the settings window. A process in the Administrators role goes
        /// straight in. Anyone else must pass AdminControl when the Admin2 value in
        /// SettingWindow.pwfile is empty, or AdminControl2 when it has a value. Only a dialog
        /// result of true opens settings, and every path here passes admin=false.
        /// </summary>
        private void SettingButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                WindowsPrincipal windowsPrincipal = (WindowsPrincipal)Thread.CurrentPrincipal;
                string AdminPassword = SettingWindow.GetValueString("SETTINGS", "Admin2", SettingWindow.pwfile);
                if (!windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    if (AdminPassword == "")
                    {
                        AdminControl adminControl = new AdminControl();
                        if (adminControl.ShowDialog() == true)
                            SettingButton_Click(false);
                    }
                    else
                    {
                        AdminControl2 adminControl2 = new AdminControl2();
                        if (adminControl2.ShowDialog() == true)
                            SettingButton_Click(false);
                    }
                }
                else
                {
                    SettingButton_Click(false);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows SettingWindow modally while the launcher is minimized. BtnlistItemSecurity_Clicked
        /// runs only when admin is true, and only after the dialog has closed. Accepting restarts
        /// the process. Otherwise any window with HomeLauncher's title is asked to close, the
        /// launcher is maximized again, and the Close item's visibility is refreshed.
        /// </summary>
        public void SettingButton_Click(bool admin)
        {
            try
            {
                this.WindowState = WindowState.Minimized;
                SettingWindow sw = new SettingWindow();
                // Owning the dialog keeps it above the launcher window.
                sw.Owner = GetWindow(this);
                sw.ShowDialog();
                if (admin)
                {
                    sw.BtnlistItemSecurity_Clicked();
                }
                if (sw.DialogResult == true)
                {
                    // As in ShowLockDown, restarting is how changed settings reach the field
                    // snapshots.
                    System.Windows.Application.Current.Shutdown();
                    System.Windows.Forms.Application.Restart();
                }
                else
                {
                    // FindWindow needs the exact title; a result of 0 means no such window exists,
                    // and nothing is sent.
                    string l_strwindowName = "SHARP HomeLauncher";
                    int l_wHandle = MainWindow.FindWindow(null, l_strwindowName);
                    if (l_wHandle > 0)
                    {
                        MainWindow.SendMessage(l_wHandle, MainWindow.WM_SYSCOMMAND, MainWindow.SC_CLOSE, 0);
                    }
                    this.WindowState = WindowState.Maximized;
                }

                // ShowClose may have changed in the dialog, so the visibility is set in both
                // directions here, unlike in the constructor.
                if (SettingWindow.GetValueString("SETTINGS", "ShowClose", inifile) == "1")
                {
                    contextMenu_main_close.Visibility = Visibility.Hidden;
                }
                else
                {
                    contextMenu_main_close.Visibility = Visibility.Visible;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// If Alt is still held down, for example after the synthetic Alt+Tab from
        /// HistoryButton_Click, it is released first so the key isn't left pressed after the
        /// launcher exits.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt)
            {
                HistoryButton_Up();
            }
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Minimizing also brings up the small HomeLauncher window so the user can get back.
        /// </summary>
        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            HomeLauncherView();
        }

        /// <summary>
        /// Shows the small HomeLauncher window at the right edge of the primary screen, 170 above
        /// the bottom. For example, a 1080-high screen and a 200-high window give Top =
        /// 1080-200-170 = 710. If a window with HomeLauncher's title already exists, it is brought
        /// forward instead, and the new instance is never shown.
        /// </summary>
        private void HomeLauncherView()
        {
            HomeLauncher hm = new HomeLauncher();
            double w0 = SystemParameters.PrimaryScreenWidth;
            double w = hm.Width;
            double h0 = SystemParameters.PrimaryScreenHeight;
            double h = hm.Height;
            hm.Top = h0 - h - 170;
            hm.Left = w0 - w;

            string l_strwindowName = "SHARP HomeLauncher";
            // The title lookup prevents a second HomeLauncher window when the launcher is
            // minimized repeatedly.
            IntPtr l_wHandle = HomeLauncher.FindWindow(null, l_strwindowName);
            if (l_wHandle != IntPtr.Zero)
            {
                HomeLauncher.SetForegroundWindow(l_wHandle);
            }
            else
            {
                hm.Show();
            }

            // Unless Enable_Reset is "1", the reset button is hidden, the window shrinks to 110
            // high and moves to 100 above the bottom. h still holds the old height, so the earlier
            // example gives 1080-200-100 = 780.
            if (SettingWindow.GetValueString("SETTINGS", "Enable_Reset", inifile) != "1")
            {
                hm.btn_Reset.Visibility = Visibility.Hidden;
                hm.Height = 110;
                hm.Top = h0 - h - 100;
            }
        }

        /// <summary>
        /// Loads the background, tile pictures and captions, then builds the layout for launchState
        /// through LauncherView0. An icon failure on one tile is swallowed so the others still
        /// load. MultiIconImage returns null on failure, which leaves that tile without a picture.
        /// </summary>
        private void LauncherView(string launchState)
        {
            try
            {
                // GetImage returns null for a missing file. In that case seashore.png from the
                // executable's folder is used, and a message box reports it.
                BitmapImage img = GetImage(bg_image);
                if (img == null)
                {
                    img = GetImage("seashore.png");
                    MessageBox.Show("Background image not exist.");
                }
                BgImage.Source = img;
                labelBtn1.Text = launcher1Name;
                labelBtn2.Text = launcher2Name;
                labelBtn3.Text = launcher3Name;
                // A custom picture gets a 130×126 box; a composite from MultiIconImage gets a
                // 126×126 square.
                if (launcher1_icon == "1")
                {
                    BtnImage1.Width = 130;
                    BtnImage1.Height = 126;
                    BtnImage1.Source = GetImage(btnImage1);
                }
                else
                {
                    try
                    {
                        BtnImage1.Width = 126;
                        BtnImage1.Height = 126;
                        BtnImage1.Source = MultiIconImage("1");
                    }
                    catch
                    {

                    }
                }
                // Tile 2 follows the same choice, using launcher2_icon and btnImage2.
                if (launcher2_icon == "1")
                {
                    BtnImage2.Width = 130;
                    BtnImage2.Height = 126;
                    BtnImage2.Source = GetImage(btnImage2);
                }
                else
                {
                    try
                    {
                        BtnImage2.Width = 126;
                        BtnImage2.Height = 126;
                        BtnImage2.Source = MultiIconImage("2");
                    }
                    catch
                    {

                    }
                }
                // Tile 3 follows the same choice, using launcher3_icon and btnImage3.
                if (launcher3_icon == "1")
                {
                    BtnImage3.Width = 130;
                    BtnImage3.Height = 126;
                    BtnImage3.Source = GetImage(btnImage3);
                }
                else
                {
                    try
                    {
                        BtnImage3.Width = 126;
                        BtnImage3.Height = 126;
                        BtnImage3.Source = MultiIconImage("3");
                    }
                    catch
                    {

                    }
                }
                LauncherView0(launchState);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The central state change. It refreshes the language and tile transparency, writes
        /// LaunchState for launchState, and then builds that view. The write comes first because
        /// LauncherView1 to LauncherView3 may launch at once through OpenSingleApp, whose helpers
        /// read LaunchState to choose the group. Any value other than "0" to "3" changes nothing
        /// after the refresh.
        /// </summary>
        private void LauncherView0(string launchState)
        {
            try
            {
                // Language 0 maps to "en" and 1 to "ja". A non-number, or an index outside the
                // two-entry array, throws, and the catch falls back to "en".
                int lang = int.Parse(SettingWindow.GetValueString("SETTINGS", "Language", inifile));
                string[] myLang = { "en", "ja" };
                SetLanguage(myLang[lang]);
            }
            catch
            {
                SetLanguage("en");
            }
            try
            {
                // Btn_transparent is an opacity percentage; for example, 50 gives 50*255/100 =
                // 127. A bad value keeps the previous alpha. Values above 100 wrap in the byte
                // cast: 120 gives 306, which becomes 50.
                Btn_trans = (byte)(int.Parse(SettingWindow.GetValueString("SETTINGS", "Btn_transparent", inifile)) * 255 / 100);
            }
            catch
            {

            }
            // Each state is saved to the ini file before its view is built, so the toggle handlers
            // and slot helpers read the new state.
            switch (launchState)
            {
                case "1":
                    SettingWindow.WriteValueString("SETTINGS", "LaunchState", "1", inifile);
                    LauncherView1();
                    break;
                case "2":
                    SettingWindow.WriteValueString("SETTINGS", "LaunchState", "2", inifile);
                    LauncherView2();
                    break;
                case "3":
                    SettingWindow.WriteValueString("SETTINGS", "LaunchState", "3", inifile);
                    LauncherView3();
                    break;
                case "0":
                    SettingWindow.WriteValueString("SETTINGS", "LaunchState", "0", inifile);
                    // State "0" collapses whichever group is open back to the home layout.
                    ShowAppIcon(0);
                    break;
            }
        }

        /// <summary>
        /// Fills group 1's slot buttons with shell icons and captions and then opens the panel.
        /// appcount counts the icons loaded, and appEnable keeps the index of the last app loaded.
        /// With exactly one app, that app launches at once and no panel opens. With two, the apps
        /// are packed into slots 2 and 3. With zero or three, the panel opens as it is.
        /// </summary>
        private void LauncherView1()
        {
            try
            {
                int appcount = 0;
                int appEnable = 0;
                try
                {
                    // Only a non-empty path whose _disable is exactly "0" enables its slot; other
                    // slots stay disabled.
                    if (launchApp11.Length > 0 && launchApp11_disable == "0")
                    {
                        Btn211.IsEnabled = true;
                        // Arguments are dropped so only the executable reaches the shell; for
                        // example, "C:\a.exe /s" (exePosi 4, length 11) becomes "C:\a.exe".
                        // Because the field itself is rewritten, a later call finds nothing left
                        // to strip.
                        int exePosi = launchApp11.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp11.Length - 4)
                        {
                            launchApp11 = launchApp11.Remove(exePosi + 4);
                        }
                        // The desktop placeholder is expanded after stripping, into the field, so
                        // later calls skip this step.
                        if (launchApp11.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp11 = launchApp11.Replace("%UserDesktop%", userDesktop);
                        }
                        // ShellFile comes from the Windows API Code Pack. IconOnly asks for the
                        // file's icon rather than a preview of its content. Any exception in this
                        // block goes to the catch below.
                        using (var shellfile = ShellFile.FromFilePath(launchApp11))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage211.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn211.Text = launchApp11Name;
                            appcount++;
                            appEnable = 1;
                        }
                    }
                    else
                    {
                        Btn211.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    // The auto-disable is written both to the field, for the packing and
                    // slot-mapping tests in this run, and to the ini file, so later runs skip this
                    // app.
                    SettingWindow.Log("launchApp11 - ERROR  - automatically disabled");
                    launchApp11_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp11_disable", "1", inifile);
                }
                // Slot 2 of group 1 is loaded with the same steps as slot 1.
                try
                {
                    if (launchApp12.Length > 0 && launchApp12_disable == "0")
                    {
                        Btn212.IsEnabled = true;
                        int exePosi = launchApp12.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp12.Length - 4)
                        {
                            launchApp12 = launchApp12.Remove(exePosi + 4);
                        }
                        if (launchApp12.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp12 = launchApp12.Replace("%UserDesktop%", userDesktop);
                        }
                        using (var shellfile = ShellFile.FromFilePath(launchApp12))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage212.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn212.Text = launchApp12Name;
                            appcount++;
                            appEnable = 2;
                        }
                    }
                    else
                    {
                        Btn212.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SettingWindow.Log("launchApp12 - ERROR  - automatically disabled");
                    launchApp12_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp12_disable", "1", inifile);
                }
                // Slot 3 of group 1 is loaded with the same steps.
                try
                {
                    if (launchApp13.Length > 0 && launchApp13_disable == "0")
                    {
                        Btn213.IsEnabled = true;
                        int exePosi = launchApp13.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp13.Length - 4)
                        {
                            launchApp13 = launchApp13.Remove(exePosi + 4);
                        }
                        if (launchApp13.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp13 = launchApp13.Replace("%UserDesktop%", userDesktop);
                        }
                        using (var shellfile = ShellFile.FromFilePath(launchApp13))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage213.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn213.Text = launchApp13Name;
                            appcount++;
                            appEnable = 3;
                        }
                    }
                    else
                    {
                        Btn213.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SettingWindow.Log("launchApp13 - ERROR  - automatically disabled");
                    launchApp13_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp13_disable", "1", inifile);
                }
                // With one app, OpenSingleApp starts it and returns to the home layout instead of
                // opening a one-button panel.
                if (appcount == 1)
                {
                    OpenSingleApp(appcount, appEnable);
                }
                else if (appcount == 2)
                {
                    // Two apps: if apps 1 and 2 are usable, each moves one slot to the right. The
                    // copy from slot 2 to slot 3 happens before the copy from slot 1 to slot 2, so
                    // app 2's icon is saved before it is overwritten. The enabled flags are moved
                    // along with the icons.
                    if (launchApp11.Length > 0 && launchApp11_disable == "0" && launchApp12.Length > 0 && launchApp12_disable == "0")
                    {
                        BtnImage213.Source = BtnImage212.Source;
                        labelBtn213.Text = launchApp12Name;
                        BtnImage212.Source = BtnImage211.Source;
                        labelBtn212.Text = launchApp11Name;
                        Btn212.IsEnabled = true;
                        Btn213.IsEnabled = true;
                    }
                    else if (launchApp11.Length > 0 && launchApp11_disable == "0" && launchApp13.Length > 0 && launchApp13_disable == "0")
                    {
                        BtnImage212.Source = BtnImage211.Source;
                        labelBtn212.Text = launchApp11Name;
                        Btn212.IsEnabled = true;
                    }
                    // In every two-app case slot 1 is hidden, and slots 2 and 3 move up by a
                    // negative top margin of 124. OpenApp22Button_Click and OpenApp23Button_Click
                    // apply the same mapping when the slots are clicked.
                    Btn211.Visibility = Visibility.Hidden;
                    Btn212.Margin = new Thickness(0, -124, 0, 0);
                    Btn213.Margin = new Thickness(0, -124, 0, 0);
                    labelBtn21.Text = launcher1Name;
                    ShowAppIcon(1);
                }
                else
                {
                    // Zero or three usable apps. With zero, the panel opens with every slot
                    // disabled.
                    labelBtn21.Text = launcher1Name;
                    ShowAppIcon(1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The same as LauncherView1, for group 2: it uses LaunchApp21 to LaunchApp23, slot buttons
        /// Btn221 to Btn223 and header labelBtn22, then calls ShowAppIcon(2). Failures auto-disable
        /// the matching LaunchApp2x key.
        /// </summary>
        private void LauncherView2()
        {
            try
            {
                int appcount = 0;

                int appEnable = 0;
                try
                {
                    if (launchApp21.Length > 0 && launchApp21_disable == "0")
                    {
                        Btn221.IsEnabled = true;
                        // As in group 1, arguments are stripped and %UserDesktop% is expanded in
                        // the field before the icon lookup.
                        int exePosi = launchApp21.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp21.Length - 4)
                        {
                            launchApp21 = launchApp21.Remove(exePosi + 4);
                        }
                        if (launchApp21.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp21 = launchApp21.Replace("%UserDesktop%", userDesktop);
                        }
                        using (var shellfile = ShellFile.FromFilePath(launchApp21))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage221.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn221.Text = launchApp21Name;
                            appcount++;
                            appEnable = 1;
                        }
                    }
                    else
                    {
                        Btn221.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SettingWindow.Log("launchApp21 - ERROR  - automatically disabled");
                    launchApp21_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp21_disable", "1", inifile);
                }
                try
                {
                    if (launchApp22.Length > 0 && launchApp22_disable == "0")
                    {
                        Btn222.IsEnabled = true;
                        int exePosi = launchApp22.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp22.Length - 4)
                        {
                            launchApp22 = launchApp22.Remove(exePosi + 4);
                        }
                        if (launchApp22.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp22 = launchApp22.Replace("%UserDesktop%", userDesktop);
                        }
                        using (var shellfile = ShellFile.FromFilePath(launchApp22))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage222.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn222.Text = launchApp22Name;
                            appcount++;
                            appEnable = 2;
                        }
                    }
                    else
                    {
                        Btn222.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SettingWindow.Log("launchApp22 - ERROR  - automatically disabled");
                    launchApp22_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp22_disable", "1", inifile);
                }
                try
                {
                    if (launchApp23.Length > 0 && launchApp23_disable == "0")
                    {
                        Btn223.IsEnabled = true;
                        int exePosi = launchApp23.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp23.Length - 4)
                        {
                            launchApp23 = launchApp23.Remove(exePosi + 4);
                        }
                        if (launchApp23.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp23 = launchApp23.Replace("%UserDesktop%", userDesktop);
                        }
                        using (var shellfile = ShellFile.FromFilePath(launchApp23))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage223.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn223.Text = launchApp23Name;
                            appcount++;
                            appEnable = 3;
                        }
                    }
                    else
                    {
                        Btn223.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SettingWindow.Log("launchApp23 - ERROR  - automatically disabled");
                    launchApp23_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp23_disable", "1", inifile);
                }
                // One app launches directly. Two are packed into Btn222 and Btn223 with the same
                // copy order as group 1.
                if (appcount == 1)
                {
                    OpenSingleApp(appcount, appEnable);
                }
                else if (appcount == 2)
                {
                    // Copying from slot 2 to slot 3 first keeps app 22's icon before slot 2
                    // receives app 21's.
                    if (launchApp21.Length > 0 && launchApp21_disable == "0" && launchApp22.Length > 0 && launchApp22_disable == "0")
                    {
                        BtnImage223.Source = BtnImage222.Source;
                        labelBtn223.Text = launchApp22Name;
                        BtnImage222.Source = BtnImage221.Source;
                        labelBtn222.Text = launchApp21Name;
                        Btn222.IsEnabled = true;
                        Btn223.IsEnabled = true;
                    }
                    else if (launchApp21.Length > 0 && launchApp21_disable == "0" && launchApp23.Length > 0 && launchApp23_disable == "0")
                    {
                        BtnImage222.Source = BtnImage221.Source;
                        labelBtn222.Text = launchApp21Name;
                        Btn222.IsEnabled = true;
                    }
                    Btn221.Visibility = Visibility.Hidden;
                    Btn222.Margin = new Thickness(0, -124, 0, 0);
                    Btn223.Margin = new Thickness(0, -124, 0, 0);
                    labelBtn22.Text = launcher2Name;
                    ShowAppIcon(2);
                }
                else
                {
                    labelBtn22.Text = launcher2Name;
                    ShowAppIcon(2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The same as LauncherView1, for group 3: it uses LaunchApp31 to LaunchApp33, Btn231 to
        /// Btn233 and labelBtn23, then calls ShowAppIcon(3).
        /// </summary>
        private void LauncherView3()
        {
            try
            {
                int appcount = 0;

                int appEnable = 0;
                try
                {
                    if (launchApp31.Length > 0 && launchApp31_disable == "0")
                    {
                        Btn231.IsEnabled = true;
                        // Arguments are stripped and the desktop placeholder is expanded in the
                        // field, exactly as in the other groups.
                        int exePosi = launchApp31.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp31.Length - 4)
                        {
                            launchApp31 = launchApp31.Remove(exePosi + 4);
                        }
                        if (launchApp31.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp31 = launchApp31.Replace("%UserDesktop%", userDesktop);
                        }
                        using (var shellfile = ShellFile.FromFilePath(launchApp31))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage231.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn231.Text = launchApp31Name;
                            appcount++;
                            appEnable = 1;
                        }
                    }
                    else
                    {
                        Btn231.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SettingWindow.Log("launchApp31 - ERROR  - automatically disabled");
                    launchApp31_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp31_disable", "1", inifile);
                }
                try
                {
                    if (launchApp32.Length > 0 && launchApp32_disable == "0")
                    {
                        Btn232.IsEnabled = true;
                        int exePosi = launchApp32.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp32.Length - 4)
                        {
                            launchApp32 = launchApp32.Remove(exePosi + 4);
                        }
                        if (launchApp32.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp32 = launchApp32.Replace("%UserDesktop%", userDesktop);
                        }
                        using (var shellfile = ShellFile.FromFilePath(launchApp32))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage232.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn232.Text = launchApp32Name;
                            appcount++;
                            appEnable = 2;
                        }
                    }
                    else
                    {
                        Btn232.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SettingWindow.Log("launchApp32 - ERROR  - automatically disabled");
                    launchApp32_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp32_disable", "1", inifile);
                }
                try
                {
                    if (launchApp33.Length > 0 && launchApp33_disable == "0")
                    {
                        Btn233.IsEnabled = true;
                        int exePosi = launchApp33.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < launchApp33.Length - 4)
                        {
                            launchApp33 = launchApp33.Remove(exePosi + 4);
                        }
                        if (launchApp33.Contains("%UserDesktop%"))
                        {
                            string userDesktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                            launchApp33 = launchApp33.Replace("%UserDesktop%", userDesktop);
                        }
                        using (var shellfile = ShellFile.FromFilePath(launchApp33))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            BtnImage233.Source = shellfile.Thumbnail.BitmapSource;
                            labelBtn233.Text = launchApp33Name;
                            appcount++;
                            appEnable = 3;
                        }
                    }
                    else
                    {
                        Btn233.IsEnabled = false;
                    }
                }
                catch (Exception ex)
                {
                    SettingWindow.Log("launchApp33 - ERROR  - automatically disabled");
                    launchApp33_disable = "1";
                    SettingWindow.WriteValueString("SETTINGS", "LaunchApp33_disable", "1", inifile);
                }
                // One app launches directly. Two are packed into Btn232 and Btn233 in the same
                // order as the other groups.
                if (appcount == 1)
                {
                    OpenSingleApp(appcount, appEnable);
                }
                else if (appcount == 2)
                {
                    if (launchApp31.Length > 0 && launchApp31_disable == "0" && launchApp32.Length > 0 && launchApp32_disable == "0")
                    {
                        BtnImage233.Source = BtnImage232.Source;
                        labelBtn233.Text = launchApp32Name;
                        BtnImage232.Source = BtnImage231.Source;
                        labelBtn232.Text = launchApp31Name;
                        Btn232.IsEnabled = true;
                        Btn233.IsEnabled = true;
                    }
                    else if (launchApp31.Length > 0 && launchApp31_disable == "0" && launchApp33.Length > 0 && launchApp33_disable == "0")
                    {
                        BtnImage232.Source = BtnImage231.Source;
                        labelBtn232.Text = launchApp31Name;
                        Btn232.IsEnabled = true;
                    }
                    Btn231.Visibility = Visibility.Hidden;
                    Btn232.Margin = new Thickness(0, -124, 0, 0);
                    Btn233.Margin = new Thickness(0, -124, 0, 0);
                    labelBtn23.Text = launcher3Name;
                    ShowAppIcon(3);
                }
                else
                {
                    labelBtn23.Text = launcher3Name;
                    ShowAppIcon(3);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Animates the three group tiles between the home layout (btnNum 0) and one expanded group
        /// (1 to 3). A tile is 248 square and grows to 496 when expanded. Btn2's left margin places
        /// the middle tile at 124 at home and at 0 or 248 around an expanded group. The IsEnabled
        /// flags of Btn21 to Btn23 tell which group is open, and only that group is shrunk.
        /// </summary>
        private void ShowAppIcon(int btnNum)
        {
            // Tile backgrounds are mid-grey (128) with the Btn_trans alpha.
            Btn1_bg.Background = new System.Windows.Media.SolidColorBrush(Color.FromArgb(Btn_trans, 128, 128, 128));
            Btn2_bg.Background = new System.Windows.Media.SolidColorBrush(Color.FromArgb(Btn_trans, 128, 128, 128));
            Btn3_bg.Background = new System.Windows.Media.SolidColorBrush(Color.FromArgb(Btn_trans, 128, 128, 128));
            Btn_task_bg.Background = new System.Windows.Media.SolidColorBrush(Color.FromArgb(Btn_trans, 128, 128, 128));
            // The settings button background uses half the tile alpha, for example 80 becomes 40,
            // unless ShowSettingBtn="1" makes it fully transparent.
            if (SettingWindow.GetValueString("SETTINGS", "ShowSettingBtn", inifile) != "1")
            {
                Btn_setting_bg.Background = new System.Windows.Media.SolidColorBrush(Color.FromArgb((byte)(Btn_trans / 2), 128, 128, 128));
            }
            else
            {
                Btn_setting_bg.Background = new System.Windows.Media.SolidColorBrush(Color.FromArgb(0, 128, 128, 128));
            }
            // This local value is the length in milliseconds of every animation below. It stays
            // 100 if ButtonDuration can't be parsed.
            double duration = 100;
            try
            {
                duration = double.Parse(SettingWindow.GetValueString("SETTINGS", "ButtonDuration", inifile));
            }
            catch
            {

            }
            // From and To are both 1, so the panels' Opacity is held at 1, overriding the 0 set in
            // the constructor.
            DoubleAnimation doubleAnimation1 = new DoubleAnimation { From = 1, To = 1, Duration = TimeSpan.FromMilliseconds(duration) };
            DoubleAnimation doubleAnimation0 = new DoubleAnimation();
            doubleAnimation0.From = 0;
            doubleAnimation0.To = 1;
            doubleAnimation0.Duration = TimeSpan.FromMilliseconds(duration);
            DoubleAnimation doubleAnimationR0 = new DoubleAnimation();
            doubleAnimationR0.From = 1;
            doubleAnimationR0.To = 0;
            doubleAnimationR0.Duration = TimeSpan.FromMilliseconds(duration);
            // doubleAnimation120 grows a tile from 248 to 496 and doubleAnimationR20 shrinks one
            // from 496 to 248. Both ease in and out over duration. They are created fresh on every
            // call, so Completed handlers don't pile up from earlier calls.
            DoubleAnimation doubleAnimation120 = new DoubleAnimation { From = 248, To = 248 + 248, BeginTime = TimeSpan.FromMilliseconds(0), Duration = TimeSpan.FromMilliseconds(duration), EasingFunction = new PowerEase { EasingMode = EasingMode.EaseInOut } };
            DoubleAnimation doubleAnimationR20 = new DoubleAnimation { From = 248 + 248, To = 248, BeginTime = TimeSpan.FromMilliseconds(0), Duration = TimeSpan.FromMilliseconds(duration), EasingFunction = new PowerEase { EasingMode = EasingMode.EaseInOut } };
            DoubleAnimation doubleAnimation21 = new DoubleAnimation();
            doubleAnimation21.To = 248 + 248;
            doubleAnimation21.Duration = TimeSpan.FromMilliseconds(duration);
            DoubleAnimation doubleAnimationH21 = new DoubleAnimation();
            doubleAnimationH21.To = 248 + 248;
            doubleAnimationH21.Duration = TimeSpan.FromMilliseconds(duration);
            DoubleAnimation doubleAnimation20 = new DoubleAnimation();
            doubleAnimation20.To = 0;
            doubleAnimation20.Duration = TimeSpan.FromMilliseconds(0);
            DoubleAnimation doubleAnimation22 = new DoubleAnimation();
            doubleAnimation22.To = 0;
            doubleAnimation22.Duration = TimeSpan.FromMilliseconds(0);
            DoubleAnimation doubleAnimation23 = new DoubleAnimation();
            doubleAnimation23.To = 0;
            doubleAnimation23.Duration = TimeSpan.FromMilliseconds(0);
            DoubleAnimation doubleAnimationE21 = new DoubleAnimation();
            doubleAnimationE21.To = 248;
            doubleAnimationE21.Duration = TimeSpan.FromMilliseconds(duration);
            DoubleAnimation doubleAnimationE22 = new DoubleAnimation();
            doubleAnimationE22.To = 248;
            doubleAnimationE22.Duration = TimeSpan.FromMilliseconds(duration);
            // Tiles are disabled during each branch and enabled again in Completed handlers, so
            // clicks can't start a second transition before the first finishes.
            Btn21.BeginAnimation(OpacityProperty, doubleAnimation1);
            Btn22.BeginAnimation(OpacityProperty, doubleAnimation1);
            Btn23.BeginAnimation(OpacityProperty, doubleAnimation1);
            if (btnNum == 1)
            {
                // Opening group 1: the tile's own picture and caption are hidden while panel Btn21
                // takes over the enlarged tile.
                BtnImage1.Visibility = Visibility.Hidden;
                labelBtn1.Visibility = Visibility.Hidden;
                Btn2.Visibility = Visibility.Visible;
                Btn3.Visibility = Visibility.Visible;
                Btn2.IsEnabled = false;
                Btn3.IsEnabled = false;
                // Group 2 was open: Btn2 shrinks back, and its margin moves to 0. Its picture and
                // caption return, and the tiles are enabled again, when the shrink completes.
                if (Btn22.IsEnabled == true)
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetRight(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(0, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage2.Visibility = Visibility.Visible;
                        labelBtn2.Visibility = Visibility.Visible;
                        Btn2.IsEnabled = true;
                        Btn3.IsEnabled = true;
                    };
                    // The old panel is hidden at once, and its flag is cleared after the
                    // animations start.
                    Btn22.Visibility = Visibility.Hidden;
                    Btn2.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn2.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    Btn22.IsEnabled = false;
                }
                // Group 3 was open: Btn3 shrinks back, and Btn2 moves to margin 248, beside the
                // soon-to-grow tile 1.
                if (Btn23.IsEnabled == true)
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(248, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage3.Visibility = Visibility.Visible;
                        labelBtn3.Visibility = Visibility.Visible;
                        Btn2.IsEnabled = true;
                        Btn3.IsEnabled = true;
                    };
                    Btn23.Visibility = Visibility.Hidden;
                    Btn3.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn3.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    Btn23.IsEnabled = false;
                }
                // Group 1 not yet open: Btn1 grows to 496 while Btn2 slides to margin 248. Btn21
                // is enabled and shown only when the growth completes, which marks group 1 as
                // open.
                if (Btn21.IsEnabled == false)       //　NonActive
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(248, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimation120.Completed += (sender, e) =>
                    {
                        Btn21.IsEnabled = true;
                        Btn21.Visibility = Visibility.Visible;
                        Btn2.IsEnabled = true;
                        Btn3.IsEnabled = true;
                    };
                    Btn1.BeginAnimation(WidthProperty, doubleAnimation120);
                    Btn1.BeginAnimation(HeightProperty, doubleAnimation120);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    return;
                }
            }
            else if (btnNum == 2)
            {
                // Opening group 2: the middle tile's picture and caption are hidden while its
                // panel takes over, and tiles 1 and 3 stay disabled during the move.
                BtnImage2.Visibility = Visibility.Hidden;
                labelBtn2.Visibility = Visibility.Hidden;
                Btn1.Visibility = Visibility.Visible;
                Btn3.Visibility = Visibility.Visible;
                Btn1.IsEnabled = false;
                Btn3.IsEnabled = false;
                // Coming from group 1: Btn1 shrinks, then Btn2 grows and slides to margin 0. The
                // return skips the later branches so nothing is animated twice.
                if (Btn21.IsEnabled == true)
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetRight(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(0, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage1.Visibility = Visibility.Visible;
                        labelBtn1.Visibility = Visibility.Visible;
                    };
                    Btn21.Visibility = Visibility.Hidden;
                    Btn1.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn1.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn21.IsEnabled = false;
                    doubleAnimation120.Completed += (sender, e) =>
                    {
                        Btn22.IsEnabled = true;
                        Btn22.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn3.IsEnabled = true;
                    };
                    Btn2.BeginAnimation(HeightProperty, doubleAnimation120);
                    Btn2.BeginAnimation(WidthProperty, doubleAnimation120);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    return;
                }
                // Coming from group 3: Btn3 shrinks, and Btn2 grows without a margin animation, so
                // it stays where it is.
                if (Btn23.IsEnabled == true)
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(0, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage3.Visibility = Visibility.Visible;
                        labelBtn3.Visibility = Visibility.Visible;
                    };
                    Btn23.Visibility = Visibility.Hidden;
                    Btn3.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn3.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn23.IsEnabled = false;
                    doubleAnimation22.To = 0;
                    doubleAnimation22.Duration = TimeSpan.FromMilliseconds(0);
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    doubleAnimation120.Completed += (sender, e) =>
                    {
                        Btn22.IsEnabled = true;
                        Btn22.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn3.IsEnabled = true;
                    };
                    Btn2.BeginAnimation(HeightProperty, doubleAnimation120);
                    Btn2.BeginAnimation(WidthProperty, doubleAnimation120);
                    return;
                }
                // Coming from home: Btn2 grows and slides from 124 to 0. Btn22 becomes the open
                // flag when the growth completes.
                if (Btn22.IsEnabled == false)       //　NonActive
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(0, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimation120.Completed += (sender, e) =>
                    {
                        Btn22.IsEnabled = true;
                        Btn22.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn3.IsEnabled = true;
                    };
                    Btn2.BeginAnimation(HeightProperty, doubleAnimation120);
                    Btn2.BeginAnimation(WidthProperty, doubleAnimation120);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    return;
                }
            }
            else if (btnNum == 3)
            {
                // Opening group 3: its picture and caption are hidden, and tiles 1 and 2 stay
                // disabled until the growth completes.
                doubleAnimation23.To = 0;
                doubleAnimation23.Duration = TimeSpan.FromMilliseconds(0);
                BtnImage3.Visibility = Visibility.Hidden;
                labelBtn3.Visibility = Visibility.Hidden;
                Btn1.Visibility = Visibility.Visible;
                Btn2.Visibility = Visibility.Visible;
                Btn1.IsEnabled = false;
                Btn2.IsEnabled = false;
                // Coming from group 1: Btn1 shrinks and Btn2 returns to margin 0. There is no
                // return here, so control falls through to grow Btn3 below.
                if (Btn21.IsEnabled == true)
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(0, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage1.Visibility = Visibility.Visible;
                        labelBtn1.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn2.IsEnabled = true;
                    };
                    Btn21.Visibility = Visibility.Hidden;
                    Btn1.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn1.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    Btn21.IsEnabled = false;
                }
                // Coming from group 2: Btn2 shrinks in place, and its picture comes back when that
                // completes.
                if (Btn22.IsEnabled == true)
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(0, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage2.Visibility = Visibility.Visible;
                        labelBtn2.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn2.IsEnabled = true;
                    };
                    Btn22.Visibility = Visibility.Hidden;
                    Btn2.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn2.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn22.IsEnabled = false;
                }
                // Group 3 not yet open: Btn3 is anchored top-right and grows to 496 while Btn2
                // goes to margin 0. Btn23 becomes the open flag when the growth completes.
                if (Btn23.IsEnabled == false)       //　NonActive
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    Canvas.SetTop(Btn3, 0);
                    Canvas.SetRight(Btn3, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(0, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimation120.Completed += (sender, e) =>
                    {
                        Btn23.IsEnabled = true;
                        Btn23.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn2.IsEnabled = true;
                    };
                    Btn3.BeginAnimation(HeightProperty, doubleAnimation120);
                    Btn3.BeginAnimation(WidthProperty, doubleAnimation120);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    return;
                }
            }
            else if (btnNum == 0)       // 初期表示ボタン
            {
                // Back to home: all tiles are disabled, and the open group, checked in the order
                // 1, 2, 3, shrinks while Btn2 returns to margin 124. Its Completed handler enables
                // the tiles again. If no group is open, the tiles are enabled at once.
                Btn1.IsEnabled = false;
                Btn2.IsEnabled = false;
                Btn3.IsEnabled = false;
                if (Btn21.IsEnabled == true)
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(124, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };

                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage1.Visibility = Visibility.Visible;
                        labelBtn1.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn2.IsEnabled = true;
                        Btn3.IsEnabled = true;

                    };
                    Btn1.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn1.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    Btn21.Visibility = Visibility.Hidden;
                }
                else if (Btn22.IsEnabled == true)
                {
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation();
                    // When Btn2 is already at 124 the margin animation is skipped, and only the
                    // shrink runs.
                    if (Btn2.Margin.Left != 124)
                    {
                        myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                        {
                            From = Btn2.Margin,
                            To = new Thickness(124, 0, 0, 0),
                            Duration = TimeSpan.FromMilliseconds(duration),
                            EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                        };
                        Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    }
                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage2.Visibility = Visibility.Visible;
                        labelBtn2.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn2.IsEnabled = true;
                        Btn3.IsEnabled = true;

                    };
                    Btn2.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn2.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn22.Visibility = Visibility.Hidden;
                }
                else if (Btn23.IsEnabled == true)
                {
                    Btn2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    Canvas.SetTop(Btn2, 0);
                    Canvas.SetLeft(Btn2, 0);
                    System.Windows.Media.Animation.ThicknessAnimation myThicknessAnimation = new System.Windows.Media.Animation.ThicknessAnimation
                    {
                        From = Btn2.Margin,
                        To = new Thickness(124, 0, 0, 0),
                        Duration = TimeSpan.FromMilliseconds(duration),
                        EasingFunction = new System.Windows.Media.Animation.PowerEase { EasingMode = System.Windows.Media.Animation.EasingMode.EaseInOut }
                    };
                    doubleAnimationR20.Completed += (sender, e) =>
                    {
                        BtnImage3.Visibility = Visibility.Visible;
                        labelBtn3.Visibility = Visibility.Visible;
                        Btn1.IsEnabled = true;
                        Btn2.IsEnabled = true;
                        Btn3.IsEnabled = true;
                    };
                    Btn3.BeginAnimation(HeightProperty, doubleAnimationR20);
                    Btn3.BeginAnimation(WidthProperty, doubleAnimationR20);
                    Btn2.BeginAnimation(MarginProperty, myThicknessAnimation);
                    Btn23.Visibility = Visibility.Hidden;
                }
                else
                {
                    Btn1.IsEnabled = true;
                    Btn2.IsEnabled = true;
                    Btn3.IsEnabled = true;
                }
                // The panel flags are cleared at once rather than on completion, so the state
                // already reads as home while the shrink plays.
                Btn21.IsEnabled = false;
                Btn22.IsEnabled = false;
                Btn23.IsEnabled = false;
            }
        }

        /// <summary>
        /// Starts the only usable app of the open group through the slot helper that maps to it.
        /// appEnable 1 uses the slot 1 helper. For 2 and 3, the slot 2 and slot 3 helpers return
        /// app 2 and app 3 when no other app is usable. LaunchState must still name the group while
        /// they run, so the collapse to "0" comes afterwards.
        /// </summary>
        private void OpenSingleApp(int appcount, int appEnable)
        {
            if (appcount == 1)
            {
                if (appEnable == 1)
                {
                    OpenApp21Button_Click();
                }
                else if (appEnable == 2)
                {
                    OpenApp22Button_Click();
                }
                else if (appEnable == 3)
                {
                    OpenApp23Button_Click();
                }
            }
            LauncherView0("0");
            HomeLauncherView();
        }

        /// <summary>
        /// Runs every second on the dispatcher thread, first the administrator check and then the
        /// clock. Chk24Hour and lang are re-read on each tick, so changes in the ini file show
        /// within a second without a restart. The formatting is the same as in the constructor.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Stop();       // 設定画面を閉じるまで次の Tick で開き直さない
            // ShowDialog inside ShowLockDown runs a nested message loop, so the timer, stopped
            // above, would otherwise keep ticking while the dialog is open.
            ShowLockDown();
            ((DispatcherTimer)sender).Start();
            Chk24Hour = SettingWindow.GetValueString("SETTINGS", "24Hour_enabled", inifile);
            // A non-numeric Language makes TryParse set lang to 0, which gives English.
            int.TryParse(SettingWindow.GetValueString("SETTINGS", "Language", inifile), out lang);
            CultureInfo cultureInfo = new CultureInfo("en-US");
            if (lang == 1)
            {
                cultureInfo = new CultureInfo("ja-JP");
                labelDate.Content = System.DateTime.Now.ToString("yyyy年MM月dd日(ddd)", cultureInfo);
                if (Chk24Hour == "1")
                {
                    cultureInfo = new CultureInfo("en-GB");
                    labelTime1.Content = System.DateTime.Now.ToString("t", cultureInfo);
                    if (labelTime1.Content.ToString().Substring(0, 1) == "0")
                    {
                        labelTime1.Content = labelTime1.Content.ToString().Remove(0, 1);        // 頭の0を削除
                    }
                    labelTime2.Content = "";
                }
                else
                {
                    cultureInfo = new CultureInfo("en-US");
                    string labelTime = System.DateTime.Now.ToString("t", cultureInfo);
                    labelTime1.Content = labelTime.Substring(0, labelTime.Length - 3);        //桁数可変のため、Substring でラベル生成
                    labelTime2.Content = labelTime.Substring(labelTime.Length - 2, 2);
                }
            }
            else
            {
                if (Chk24Hour == "1")
                {
                    cultureInfo = new CultureInfo("en-GB");
                    labelTime1.Content = System.DateTime.Now.ToString("t", cultureInfo);
                    if (labelTime1.Content.ToString().Substring(0, 1) == "0")
                    {
                        labelTime1.Content = labelTime1.Content.ToString().Remove(0, 1);        // 頭の0を削除
                    }
                    labelTime2.Content = "";
                    labelDate.Content = System.DateTime.Now.ToString("ddd, d MMM. yyyy", cultureInfo);
                }
                else
                {
                    cultureInfo = new CultureInfo("en-US");
                    string labelTime = System.DateTime.Now.ToString("t", cultureInfo);
                    labelTime1.Content = labelTime.Substring(0, labelTime.Length - 3);        //桁数可変のため、Substring でラベル生成
                    labelTime2.Content = labelTime.Substring(labelTime.Length - 2, 2);
                    labelDate.Content = System.DateTime.Now.ToString("ddd, MMM d, yyyy", cultureInfo);
                }
            }
        }

        /// <summary>
        /// Turns an image name into a BitmapImage. The executable's folder is its path up to and
        /// including the last backslash. A name without a backslash is joined to that folder; for
        /// example, "seashore.png" becomes the folder plus "seashore.png". A name containing a
        /// backslash is used as it is. A missing file or any load error returns null.
        /// </summary>
        private BitmapImage GetImage(string bg_image)
        {
            string execFile = System.Windows.Forms.Application.ExecutablePath;
            int AppDir_i = execFile.LastIndexOf("\\");
            execFile = execFile.Remove(AppDir_i + 1);
            try
            {
                if (!bg_image.Contains("\\"))
                {
                    bg_image = execFile + bg_image;
                }
                if (!System.IO.File.Exists(bg_image))
                    return null;
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new Uri(bg_image);
                img.EndInit();
                return img;
            }
            catch
            {

            }
            return null;
        }



        /// <summary>
        /// Composes a tile picture from the icons of group num's apps, whose keys are read fresh
        /// from the ini file. With three usable apps, each icon is 90×90: app 1 at top centre
        /// (50,10), app 2 at bottom left (5,100) and app 3 at bottom right (105,100). Any failure,
        /// such as an icon that can't be read, makes the whole method return null.
        /// </summary>
        private DrawingImage MultiIconImage(string num)
        {
            try
            {
                // For num "2" the keys are LaunchApp21, LaunchApp22 and LaunchApp23. Each key's
                // _disable suffix is read before the variable is reused for the path.
                string app1_launchApp = "LaunchApp" + num + "1";
                string app2_launchApp = "LaunchApp" + num + "2";
                string app3_launchApp = "LaunchApp" + num + "3";
                int appCount = 0;
                bool twice = false;
                var group = new DrawingGroup();

                // A blank bitmap placed at (0,0) fixes the drawing's bounds at the origin, so icon
                // positions stay relative to the tile's top-left instead of being trimmed to the
                // icons' own bounds.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(200, 200);
                IntPtr hBitmap = bitmap.GetHbitmap();
                ImageDrawing drawing_bg = new ImageDrawing(
                System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap, IntPtr.Zero, Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions()), new Rect(0, 0, 100, 100));
                // The GDI handle is freed and the bitmap disposed once the BitmapSource has been
                // created from it.
                DeleteObject(hBitmap);
                bitmap.Dispose();
                group.Children.Add(drawing_bg);

                string app1_disable = SettingWindow.GetValueString("SETTINGS", app1_launchApp + "_disable", inifile);
                app1_launchApp = SettingWindow.GetValueString("SETTINGS", app1_launchApp, inifile);
                if (app1_launchApp.Length > 0 && app1_disable == "0")
                {
                    int exePosi = app1_launchApp.LastIndexOf(".exe");
                    if (0 < exePosi && exePosi < app1_launchApp.Length - 4)
                    {
                        app1_launchApp = app1_launchApp.Remove(exePosi + 4);
                    }
                    // The desktop placeholder is expanded only in this first pass. The variable
                    // keeps the expanded path, so the two-app and one-app redraws below reuse it.
                    app1_launchApp = app1_launchApp.Replace("%UserDesktop%", System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory));
                    using (var shellfile = ShellFile.FromFilePath(app1_launchApp))
                    {
                        shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImageDrawing drawing0 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(50, 10, 90, 90));
                        group.Children.Add(drawing0);
                        appCount++;
                    }
                }

                string app2_disable = SettingWindow.GetValueString("SETTINGS", app2_launchApp + "_disable", inifile);
                app2_launchApp = SettingWindow.GetValueString("SETTINGS", app2_launchApp, inifile);
                if (app2_launchApp.Length > 0 && app2_disable == "0")
                {
                    int exePosi = app2_launchApp.LastIndexOf(".exe");
                    if (0 < exePosi && exePosi < app2_launchApp.Length - 4)
                    {
                        app2_launchApp = app2_launchApp.Remove(exePosi + 4);
                    }
                    app2_launchApp = app2_launchApp.Replace("%UserDesktop%", System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory));
                    using (var shellfile = ShellFile.FromFilePath(app2_launchApp))
                    {
                        shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImageDrawing drawing1 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(5, 100, 90, 90));
                        group.Children.Add(drawing1);
                        appCount++;
                    }
                }

                string app3_disable = SettingWindow.GetValueString("SETTINGS", app3_launchApp + "_disable", inifile);
                app3_launchApp = SettingWindow.GetValueString("SETTINGS", app3_launchApp, inifile);
                if (app3_launchApp.Length > 0 && app3_disable == "0")
                {
                    int exePosi = app3_launchApp.LastIndexOf(".exe");
                    if (0 < exePosi && exePosi < app3_launchApp.Length - 4)
                    {
                        app3_launchApp = app3_launchApp.Remove(exePosi + 4);
                    }
                    app3_launchApp = app3_launchApp.Replace("%UserDesktop%", System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory));
                    using (var shellfile = ShellFile.FromFilePath(app3_launchApp))
                    {
                        shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                        ImageDrawing drawing2 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(105, 100, 90, 90));
                        group.Children.Add(drawing2);
                        appCount++;
                    }
                }

                DrawingImage result = new DrawingImage(group);
                // Two usable apps: the picture is rebuilt with both icons side by side at y 40, at
                // x 5 and x 105. twice records that app 1 took the left position; for example,
                // apps 1 and 3 put app 1 left and app 3 right.
                if (appCount == 2)
                {
                    DrawingGroup group2 = new DrawingGroup();
                    group2.Children.Add(drawing_bg);

                    if (app1_launchApp.Length > 0 && app1_disable == "0")
                    {
                        int exePosi = app1_launchApp.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < app1_launchApp.Length - 4)
                        {
                            app1_launchApp = app1_launchApp.Remove(exePosi + 4);
                        }
                        using (var shellfile = ShellFile.FromFilePath(app1_launchApp))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            ImageDrawing drawing0 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(5, 40, 90, 90));
                            group2.Children.Add(drawing0);
                            twice = true;
                        }
                    }

                    if (app2_launchApp.Length > 0 && app2_disable == "0")
                    {
                        int exePosi = app2_launchApp.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < app2_launchApp.Length - 4)
                        {
                            app2_launchApp = app2_launchApp.Remove(exePosi + 4);
                        }
                        using (var shellfile = ShellFile.FromFilePath(app2_launchApp))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            // App 2 goes on the right when app 1 already holds the left position,
                            // and on the left when the pair is apps 2 and 3.
                            if (twice)
                            {
                                ImageDrawing drawing0 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(105, 40, 90, 90));
                                group2.Children.Add(drawing0);
                            }
                            else
                            {
                                ImageDrawing drawing0 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(5, 40, 90, 90));
                                group2.Children.Add(drawing0);
                            }
                        }
                    }

                    if (app3_launchApp.Length > 0 && app3_disable == "0")
                    {
                        int exePosi = app3_launchApp.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < app3_launchApp.Length - 4)
                        {
                            app3_launchApp = app3_launchApp.Remove(exePosi + 4);
                        }
                        using (var shellfile = ShellFile.FromFilePath(app3_launchApp))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            ImageDrawing drawing1 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(105, 40, 90, 90));
                            group2.Children.Add(drawing1);
                        }
                    }
                    result = new DrawingImage(group2);
                }

                // One usable app: the first of apps 1, 2 and 3 that is usable is drawn 180×180 at
                // (10,10). With no usable app, only the blank background is left.
                if (appCount == 1)
                {
                    DrawingGroup group3 = new DrawingGroup();
                    group3.Children.Add(drawing_bg);

                    if (app1_launchApp.Length > 0 && app1_disable == "0")
                    {
                        int exePosi = app1_launchApp.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < app1_launchApp.Length - 4)
                        {
                            app1_launchApp = app1_launchApp.Remove(exePosi + 4);
                        }
                        using (var shellfile = ShellFile.FromFilePath(app1_launchApp))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            ImageDrawing drawing0 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(10, 10, 180, 180));
                            group3.Children.Add(drawing0);
                        }
                    }
                    else if (app2_launchApp.Length > 0 && app2_disable == "0")
                    {
                        int exePosi = app2_launchApp.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < app2_launchApp.Length - 4)
                        {
                            app2_launchApp = app2_launchApp.Remove(exePosi + 4);
                        }
                        using (var shellfile = ShellFile.FromFilePath(app2_launchApp))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            ImageDrawing drawing0 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(10, 10, 180, 180));
                            group3.Children.Add(drawing0);
                        }
                    }
                    else if (app3_launchApp.Length > 0 && app3_disable == "0")
                    {
                        int exePosi = app3_launchApp.LastIndexOf(".exe");
                        if (0 < exePosi && exePosi < app3_launchApp.Length - 4)
                        {
                            app3_launchApp = app3_launchApp.Remove(exePosi + 4);
                        }
                        using (var shellfile = ShellFile.FromFilePath(app3_launchApp))
                        {
                            shellfile.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
                            ImageDrawing drawing0 = new ImageDrawing(shellfile.Thumbnail.BitmapSource, new Rect(10, 10, 180, 180));
                            group3.Children.Add(drawing0);
                        }
                    }
                    result = new DrawingImage(group3);
                }
                // Freezing makes the picture read-only, so WPF can share it without tracking
                // changes.
                result.Freeze();
                return result;
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Touching the background collapses any open group back to the home layout.
        /// </summary>
        private void bg_TouchDownEvent(object sender, System.Windows.Input.TouchEventArgs e)
        {
            LauncherView0("0");
        }

        /// <summary>
        /// A mouse press on the background does the same as a touch.
        /// </summary>
        private void bg_TouchDownEvent(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            LauncherView0("0");
        }

        //Language設定を変更
        private void SetLanguage(string cultureCode)
        {
            // Loads Resources/StringResource.<code>.xaml, for example StringResource.ja.xaml for
            // "ja", and appends it. Every call adds another dictionary; WPF searches merged
            // dictionaries from the last one added, so the newest language's strings win.
            ResourceDictionary resources = new ResourceDictionary();
            resources.Source = new Uri("Resources/StringResource." + cultureCode + ".xaml", UriKind.Relative);
            this.Resources.MergedDictionaries.Add(resources);
        }

        /// <summary>
        /// Brings up the Windows Alt+Tab switcher. HomeLauncher is shown, then Alt is pressed and
        /// Tab is pressed and released, leaving Alt held so the switcher stays open. The timer
        /// field then checks every 5 seconds and releases Alt when it finds it still held.
        /// </summary>
        private void HistoryButton_Click(object sender, RoutedEventArgs e)
        {
            HomeLauncherView();
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.LeftAlt), 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.Tab), 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.Tab), 0, KEYEVENTF_KEYUP, 0);
            // Removing the handler before adding it keeps a single subscription when the button is
            // clicked repeatedly.
            timer.Tick -= new EventHandler(timer_Tick2);
            timer.Tick += new EventHandler(timer_Tick2);
            timer.Interval = new TimeSpan(0, 0, 5);
            timer.Start();
        }

        /// <summary>
        /// Has no body; Alt is released by the static HistoryButton_Up, called from
        /// CloseButton_Click and timer_Tick2.
        /// </summary>
        private void HistoryButton_Up(object sender, MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// Sends Alt down and then Alt up. The up event releases an Alt left held by
        /// HistoryButton_Click. It is static, so it needs no instance.
        /// </summary>
        public static void HistoryButton_Up()
        {
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.LeftAlt), 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.LeftAlt), 0, KEYEVENTF_KEYUP, 0);
        }

        /// <summary>
        /// The timer stops only on a tick that finds Alt held. While Alt is up, it keeps ticking
        /// every 5 seconds.
        /// </summary>
        private void timer_Tick2(object sender, EventArgs e)
        {
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt)
            {
                HistoryButton_Up();
                timer.Stop();
            }
        }

        /// <summary>
        /// Sends Win+D, the Windows show-desktop shortcut. The keys are released in the reverse
        /// order of pressing.
        /// </summary>
        private void WindowMinimize()
        {
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.LWin), 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.D), 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.D), 0, KEYEVENTF_KEYUP, 0);
            keybd_event((byte)KeyInterop.VirtualKeyFromKey(Key.LWin), 0, KEYEVENTF_KEYUP, 0);
        }

        /// <summary>
        /// Looks up a top-level window by its exact title and, if one is found, brings it to the
        /// foreground.
        /// </summary>
        private void WindowMinimize(string windowName)
        {
            IntPtr wHandle = (IntPtr)MainWindow.FindWindow(null, windowName);
            if (wHandle != IntPtr.Zero)
            {
                MainWindow.SetForegroundWindow(wHandle);
            }
        }
    }
}
