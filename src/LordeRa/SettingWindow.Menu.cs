/*
 * Drives the settings window's left-hand menu and several of its controls. Each menu handler
 * (Meet, Share, Draw, General, Security, Version, Reset) writes the background of all seven list
 * buttons and the visibility of all seven panels, so after any of them exactly one button is
 * highlighted and one panel shown. The Security entry is only opened directly for a Windows
 * administrator; anyone else is offered to save settings, set the needAdmin flag in the ini file
 * and close the window. The remaining handlers dim launcher icons, apply preset states to the
 * kiosk switches, echo slider values as integers, open dialogs or system settings, and append
 * lines to the log file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace LordeRa
{
    /// <summary>
    /// SettingWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SettingWindow : MetroWindow
    {
        /// <summary>
        /// Shows the Meet panel; kept apart from its click handler so it can be called without a
        /// routed event. Like every menu handler here it also resets the Reset button and panel,
        /// because those are written separately from the other six.
        /// </summary>
        private void BtnlistItemMeet_pressed() {
            BtnlistItemMeet.Background = BtnlistItem_selectedBackground;
            BtnlistItemShare.Background = BtnlistItem_normalBackground;
            BtnlistItemDraw.Background = BtnlistItem_normalBackground;
            BtnlistItemGeneral.Background = BtnlistItem_normalBackground;
            BtnlistItemSecurity.Background = BtnlistItem_normalBackground;
            BtnlistItemVersion.Background = BtnlistItem_normalBackground;

            MenuItemMeet.Visibility = Visibility.Visible;
            MenuItemShare.Visibility = Visibility.Hidden;
            MenuItemDraw.Visibility = Visibility.Hidden;
            MenuItemGeneral.Visibility = Visibility.Hidden;
            MenuItemSecurity.Visibility = Visibility.Hidden;
            MenuItemVersion.Visibility = Visibility.Hidden;

            BtnlistItemReset.Background = BtnlistItem_normalBackground;
            MenuItemReset.Visibility = Visibility.Hidden;
        }
        private void BtnlistItemMeet_Click(object sender, RoutedEventArgs e)
        {
            BtnlistItemMeet_pressed();
        }
        private void BtnlistItemShare_Click(object sender, RoutedEventArgs e)
        {
            BtnlistItemMeet.Background = BtnlistItem_normalBackground;
            BtnlistItemShare.Background = BtnlistItem_selectedBackground;
            BtnlistItemDraw.Background = BtnlistItem_normalBackground;
            BtnlistItemGeneral.Background = BtnlistItem_normalBackground;
            BtnlistItemSecurity.Background = BtnlistItem_normalBackground;
            BtnlistItemVersion.Background = BtnlistItem_normalBackground;

            MenuItemMeet.Visibility = Visibility.Hidden;
            MenuItemShare.Visibility = Visibility.Visible;
            MenuItemDraw.Visibility = Visibility.Hidden;
            MenuItemGeneral.Visibility = Visibility.Hidden;
            MenuItemSecurity.Visibility = Visibility.Hidden;
            MenuItemVersion.Visibility = Visibility.Hidden;

            BtnlistItemReset.Background = BtnlistItem_normalBackground;
            MenuItemReset.Visibility = Visibility.Hidden;
        }
        private void BtnlistItemDraw_Click(object sender, RoutedEventArgs e)
        {
            BtnlistItemMeet.Background = BtnlistItem_normalBackground;
            BtnlistItemShare.Background = BtnlistItem_normalBackground;
            BtnlistItemDraw.Background = BtnlistItem_selectedBackground;
            BtnlistItemGeneral.Background = BtnlistItem_normalBackground;
            BtnlistItemSecurity.Background = BtnlistItem_normalBackground;
            BtnlistItemVersion.Background = BtnlistItem_normalBackground;

            MenuItemMeet.Visibility = Visibility.Hidden;
            MenuItemShare.Visibility = Visibility.Hidden;
            MenuItemDraw.Visibility = Visibility.Visible;
            MenuItemGeneral.Visibility = Visibility.Hidden;
            MenuItemSecurity.Visibility = Visibility.Hidden;
            MenuItemVersion.Visibility = Visibility.Hidden;

            BtnlistItemReset.Background = BtnlistItem_normalBackground;
            MenuItemReset.Visibility = Visibility.Hidden;
        }
        private void BtnlistItemGeneral_Click(object sender, RoutedEventArgs e)
        {
            // Delegates to the parameterless method so the General panel can also be selected
            // without a click event.
            BtnlistItemGeneral_Clicked();
        }
        private void BtnlistItemGeneral_Clicked() {
            BtnlistItemMeet.Background = BtnlistItem_normalBackground;
            BtnlistItemShare.Background = BtnlistItem_normalBackground;
            BtnlistItemDraw.Background = BtnlistItem_normalBackground;
            BtnlistItemGeneral.Background = BtnlistItem_selectedBackground;
            BtnlistItemSecurity.Background = BtnlistItem_normalBackground;
            BtnlistItemVersion.Background = BtnlistItem_normalBackground;

            MenuItemMeet.Visibility = Visibility.Hidden;
            MenuItemShare.Visibility = Visibility.Hidden;
            MenuItemDraw.Visibility = Visibility.Hidden;
            MenuItemGeneral.Visibility = Visibility.Visible;
            MenuItemSecurity.Visibility = Visibility.Hidden;
            MenuItemVersion.Visibility = Visibility.Hidden;

            BtnlistItemReset.Background = BtnlistItem_normalBackground;
            MenuItemReset.Visibility = Visibility.Hidden;
        }

        private void BtnlistItemSecurity_Click(object sender, RoutedEventArgs e)
        {
            // Sets the domain's principal policy so that Thread.CurrentPrincipal is a
            // WindowsPrincipal; under the default unauthenticated policy it is a GenericPrincipal,
            // and the cast on the next line would throw.
            Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsPrincipal user = (WindowsPrincipal)Thread.CurrentPrincipal;
            // Only non-administrators take this branch; administrators fall through to show the
            // Security panel directly.
            if (!user.IsInRole(WindowsBuiltInRole.Administrator))
            {
                MsgDialog msgDialog = new MsgDialog();
                msgDialog.msgDialog.FontSize = 14;
                msgDialog.msgDialog.Content = Resources["str_Enable_Security"];
                // Returning when the dialog reports false leaves the window open on its current
                // panel with nothing saved.
                if (msgDialog.ShowDialog() == false)
                {
                    return;
                }

                // Settings are saved before the needAdmin flag is written to the same ini file.
                // Setting DialogResult to true closes the window and reports an accepted result to
                // the code that opened it.
                SaveSetting();
                WriteValueString("SETTINGS", "needAdmin", "1", inifile);

                DialogResult = true;
                Close();
                return;
            }
            BtnlistItemSecurity_Clicked();
        }
        /// <summary>
        /// Public, so the Security panel can be shown from outside as well as after the
        /// administrator check. Apart from the selected item, it does the same as the other menu
        /// handlers, plus the language-dependent footer elements.
        /// </summary>
        public void BtnlistItemSecurity_Clicked() {
            BtnlistItemMeet.Background = BtnlistItem_normalBackground;
            BtnlistItemShare.Background = BtnlistItem_normalBackground;
            BtnlistItemDraw.Background = BtnlistItem_normalBackground;
            BtnlistItemGeneral.Background = BtnlistItem_normalBackground;
            BtnlistItemSecurity.Background = BtnlistItem_selectedBackground;
            BtnlistItemVersion.Background = BtnlistItem_normalBackground;

            MenuItemMeet.Visibility = Visibility.Hidden;
            MenuItemShare.Visibility = Visibility.Hidden;
            MenuItemDraw.Visibility = Visibility.Hidden;
            MenuItemGeneral.Visibility = Visibility.Hidden;
            MenuItemSecurity.Visibility = Visibility.Visible;
            MenuItemVersion.Visibility = Visibility.Hidden;

            BtnlistItemReset.Background = BtnlistItem_normalBackground;
            MenuItemReset.Visibility = Visibility.Hidden;

            // When language index 1 is selected, both extra elements of the Security panel are
            // hidden; any other index, including -1 with nothing selected, shows them.
            if (languageComboBox.SelectedIndex == 1)
            {
                MenuItemSecurity_powered.Visibility = Visibility.Hidden;
                MenuItemSecurity_Synappx.Visibility = Visibility.Hidden;
            }
            else
            {
                MenuItemSecurity_powered.Visibility = Visibility.Visible;
                MenuItemSecurity_Synappx.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// A launcher's preview icon is drawn at full opacity while its switch is on and at 0.2
        /// while it is off. The same rule is repeated for launchers 2 and 3.
        /// </summary>
        private void Launcher1_icon_toggled(object sender, RoutedEventArgs e)
        {
            if (ChkLauncher1_icon.IsOn)
                Launcher1_icon.Opacity = 1.0;
            else
                Launcher1_icon.Opacity = 0.2;           
        }
        private void Launcher2_icon_toggled(object sender, RoutedEventArgs e)
        {
            if (ChkLauncher2_icon.IsOn)
                Launcher2_icon.Opacity = 1.0;
            else
                Launcher2_icon.Opacity = 0.2;
        }
        private void Launcher3_icon_toggled(object sender, RoutedEventArgs e)
        {
            if (ChkLauncher3_icon.IsOn)
                Launcher3_icon.Opacity = 1.0;
            else
                Launcher3_icon.Opacity = 0.2;
        }
        /// <summary>
        /// Every switch is first set on and then off, so whatever the kiosk toggle's own state, all
        /// nine end up off. Any Toggled handlers on them see an on change before the off one.
        /// </summary>
        private void Kiosk_toggled(object sender, RoutedEventArgs e)
        {
            Enable_install.IsOn = true;
            Enable_uninstall.IsOn = true;
            Enable_autorun.IsOn = true;
            Enable_TaskManager.IsOn = true;
            Enable_desktop_taskbar.IsOn = true;
            Enable_shutdown.IsOn = true;
            Enable_WindowsSettings.IsOn = true;
            Enable_registry_changes.IsOn = true;
            Enable_password_change.IsOn = true;

            Enable_install.IsOn = false;
            Enable_uninstall.IsOn = false;
            Enable_autorun.IsOn = false;
            Enable_TaskManager.IsOn = false;
            Enable_desktop_taskbar.IsOn = false;
            Enable_shutdown.IsOn = false;
            Enable_WindowsSettings.IsOn = false;
            Enable_registry_changes.IsOn = false;
            Enable_password_change.IsOn = false;
        }
        /// <summary>
        /// Kiosk preset: turns all nine restriction switches on.
        /// </summary>
        private void Kiosk_Click(object sender, RoutedEventArgs e)
        {
            Enable_install.IsOn = true;
            Enable_uninstall.IsOn = true;
            Enable_autorun.IsOn = true;
            Enable_TaskManager.IsOn = true;
            Enable_desktop_taskbar.IsOn = true;
            Enable_shutdown.IsOn = true;
            Enable_WindowsSettings.IsOn = true;
            Enable_registry_changes.IsOn = true;
            Enable_password_change.IsOn = true;
        }
        /// <summary>
        /// Clears the kiosk preset by turning the same nine switches off.
        /// </summary>
        private void Kiosk_disable_Click(object sender, RoutedEventArgs e)
        {
            Enable_install.IsOn = false;
            Enable_uninstall.IsOn = false;
            Enable_autorun.IsOn = false;
            Enable_TaskManager.IsOn = false;
            Enable_desktop_taskbar.IsOn = false;
            Enable_shutdown.IsOn = false;
            Enable_WindowsSettings.IsOn = false;
            Enable_registry_changes.IsOn = false;
            Enable_password_change.IsOn = false;
        }

        /// <summary>
        /// Static, so it can be called without a window instance; it uses the static logfile path.
        /// </summary>
        public static void Log(String logMessage)
        {
            try
            {
                // Opens the file in append mode and creates it if it is missing. The writer is
                // disposed after each line, so the file is not held open between calls.
                using (StreamWriter w = new StreamWriter(logfile, true))
                {
                    // Each line starts with the short date and long time in the current culture's
                    // format, followed by the message.
                    w.WriteLine("[" + DateTime.Now.ToShortDateString() + ":" + DateTime.Now.ToLongTimeString() + "]  :" + logMessage);
                }
            }
            catch (IOException)
            {

            }
        }
        private void BtnlistItemVersion_Click(object sender, RoutedEventArgs e)
        {
            BtnlistItemMeet.Background = BtnlistItem_normalBackground;
            BtnlistItemShare.Background = BtnlistItem_normalBackground;
            BtnlistItemDraw.Background = BtnlistItem_normalBackground;
            BtnlistItemGeneral.Background = BtnlistItem_normalBackground;
            BtnlistItemSecurity.Background = BtnlistItem_normalBackground;
            BtnlistItemVersion.Background = BtnlistItem_selectedBackground;

            MenuItemMeet.Visibility = Visibility.Hidden;
            MenuItemShare.Visibility = Visibility.Hidden;
            MenuItemDraw.Visibility = Visibility.Hidden;
            MenuItemGeneral.Visibility = Visibility.Hidden;
            MenuItemSecurity.Visibility = Visibility.Hidden;
            MenuItemVersion.Visibility = Visibility.Visible;

            BtnlistItemReset.Background = BtnlistItem_normalBackground;
            MenuItemReset.Visibility = Visibility.Hidden;

            // The same language rule as the Security panel, applied to the Version panel's two
            // extra elements.
            if (languageComboBox.SelectedIndex == 1)
            {
                MenuItemVersion_powered.Visibility = Visibility.Hidden;
                MenuItemVersion_Synappx.Visibility = Visibility.Hidden;
            }
            else
            {
                MenuItemVersion_powered.Visibility = Visibility.Visible;
                MenuItemVersion_Synappx.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// The owner is set so the PIN dialog stays in front of this window. ShowDialog blocks
        /// until the dialog closes, and its result is not used.
        /// </summary>
        private void BtnChange_Click(object sender, RoutedEventArgs e)
        {
            PIN_Change modifypin = new PIN_Change();
            modifypin.Owner = GetWindow(this);
            modifypin.ShowDialog();
        }

        /// <summary>
        /// The slider value is cast to int, which truncates toward zero, so 37.8 is shown as "37".
        /// The two colour sliders below use the same rule.
        /// </summary>
        private void Btn_trans_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {   
            Btn_trans_value.Content = ((int)e.NewValue).ToString();
        }
        private void DateTimeColor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            DateTimeColor_value.Content = ((int)e.NewValue).ToString();
        }

        private void BtnShowScale_Click(object sender, RoutedEventArgs e)
        {
            Process process = new Process();
            // explorer.exe is given the ms-settings:display URI, which opens the Windows Display
            // settings page where scaling is changed.
            process.StartInfo = new ProcessStartInfo { FileName = "explorer.exe", Arguments = "ms-settings:display" };
            process.Start();
        }
        private void RoomNameColor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            RoomNameColor_value.Content = ((int)e.NewValue).ToString();
        }

        /// <summary>
        /// Selects the Reset entry: it is highlighted and its panel shown while all six other
        /// panels are hidden.
        /// </summary>
        private void BtnlistItemReset_Click(object sender, RoutedEventArgs e)
        {
            BtnlistItemMeet.Background = BtnlistItem_normalBackground;
            BtnlistItemShare.Background = BtnlistItem_normalBackground;
            BtnlistItemDraw.Background = BtnlistItem_normalBackground;
            BtnlistItemGeneral.Background = BtnlistItem_normalBackground;
            BtnlistItemSecurity.Background = BtnlistItem_normalBackground;
            BtnlistItemVersion.Background = BtnlistItem_normalBackground;

            MenuItemMeet.Visibility = Visibility.Hidden;
            MenuItemShare.Visibility = Visibility.Hidden;
            MenuItemDraw.Visibility = Visibility.Hidden;
            MenuItemGeneral.Visibility = Visibility.Hidden;
            MenuItemSecurity.Visibility = Visibility.Hidden;
            MenuItemVersion.Visibility = Visibility.Hidden;

            BtnlistItemReset.Background = BtnlistItem_selectedBackground;
            MenuItemReset.Visibility = Visibility.Visible;

            // The language-dependent elements of the Reset panel follow the same index-1 rule as
            // the Security and Version panels.
            if (languageComboBox.SelectedIndex == 1)
            {
                MenuItemReset_powered.Visibility = Visibility.Hidden;
                MenuItemReset_Synappx.Visibility = Visibility.Hidden;
            }
            else
            {
                MenuItemReset_powered.Visibility = Visibility.Visible;
                MenuItemReset_Synappx.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The window stops being topmost once it loses activation, so other windows can come in
        /// front of it.
        /// </summary>
        private void Setting_Deactivated(object sender, EventArgs e)
        {
            Topmost = false;
        }
    }
}
