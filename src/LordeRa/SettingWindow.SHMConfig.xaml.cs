/*
 * Handles the settings window's behaviour: switching among seven panels, setting up a
 * three-by-three grid of app launch slots (drag and drop, switches, paths), permission-checked
 * switches, a kiosk shell toggle, and the OK, Apply and Cancel buttons. Most settings live in the
 * shared string table SHM_Settings.SHMConfigFile.InfoArray. For many rows, column 0 holds a "1"
 * that permits the feature and column 1 holds its on/off value as "True" or "False". The Checked
 * handlers read that table to refuse switches that are not permitted. Other edits stay in the
 * controls until BtnOK_Click copies them into the table, saves it to SHConfig.xml and closes the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Shell;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Security.Principal;
using Forms = System.Windows.Forms;
using Window = System.Windows.Window;
using System.Resources;
using System.Reflection;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using Microsoft.Win32;



namespace LordeRa
{
	/// <summary>
	/// SettingWindow.xaml 的互動邏輯
	/// </summary>
	/// 
	public partial class SettingWindow : MetroWindow
    {
		private void Setting_Deactivated(object sender, EventArgs e)
		{
			return;
		}

		/// <summary>
		/// Each of the seven menu handlers shows one panel and hides the other six, so the page
		/// behaves like tabs. Adding an eighth panel means adding a Hidden line to every handler
		/// here, or two panels can end up visible together.
		/// </summary>
		private void BtnlistItemMeet_Click(object sender, RoutedEventArgs e)
		{
			MenuItemMeet.Visibility = Visibility.Visible;
			MenuItemShare.Visibility = Visibility.Hidden;
			MenuItemDraw.Visibility = Visibility.Hidden;
			MenuItemGeneral.Visibility = Visibility.Hidden;
			MenuItemSecurity.Visibility = Visibility.Hidden;
			MenuItemReset.Visibility = Visibility.Hidden;
			MenuItemVersion.Visibility = Visibility.Hidden;
		}

		private void BtnlistItemShare_Click(object sender, RoutedEventArgs e)
		{
			MenuItemMeet.Visibility = Visibility.Hidden;
			MenuItemShare.Visibility = Visibility.Visible;
			MenuItemDraw.Visibility = Visibility.Hidden;
			MenuItemGeneral.Visibility = Visibility.Hidden;
			MenuItemSecurity.Visibility = Visibility.Hidden;
			MenuItemReset.Visibility = Visibility.Hidden;
			MenuItemVersion.Visibility = Visibility.Hidden;
		}

		private void BtnlistItemDraw_Click(object sender, RoutedEventArgs e)
		{
			MenuItemMeet.Visibility = Visibility.Hidden;
			MenuItemShare.Visibility = Visibility.Hidden;
			MenuItemDraw.Visibility = Visibility.Visible;
			MenuItemGeneral.Visibility = Visibility.Hidden;
			MenuItemSecurity.Visibility = Visibility.Hidden;
			MenuItemReset.Visibility = Visibility.Hidden;
			MenuItemVersion.Visibility = Visibility.Hidden;
		}

		private void BtnlistItemGeneral_Click(object sender, RoutedEventArgs e)
		{
			MenuItemMeet.Visibility = Visibility.Hidden;
			MenuItemShare.Visibility = Visibility.Hidden;
			MenuItemDraw.Visibility = Visibility.Hidden;
			MenuItemGeneral.Visibility = Visibility.Visible;
			MenuItemSecurity.Visibility = Visibility.Hidden;
			MenuItemReset.Visibility = Visibility.Hidden;
			MenuItemVersion.Visibility = Visibility.Hidden;
		}

		private void BtnlistItemSecurity_Click(object sender, RoutedEventArgs e)
		{
			MenuItemMeet.Visibility = Visibility.Hidden;
			MenuItemShare.Visibility = Visibility.Hidden;
			MenuItemDraw.Visibility = Visibility.Hidden;
			MenuItemGeneral.Visibility = Visibility.Hidden;
			MenuItemSecurity.Visibility = Visibility.Visible;
			MenuItemReset.Visibility = Visibility.Hidden;
			MenuItemVersion.Visibility = Visibility.Hidden;
		}

		private void BtnlistItemReset_Click(object sender, RoutedEventArgs e)
		{
			MenuItemMeet.Visibility = Visibility.Hidden;
			MenuItemShare.Visibility = Visibility.Hidden;
			MenuItemDraw.Visibility = Visibility.Hidden;
			MenuItemGeneral.Visibility = Visibility.Hidden;
			MenuItemSecurity.Visibility = Visibility.Hidden;
			MenuItemReset.Visibility = Visibility.Visible;
			MenuItemVersion.Visibility = Visibility.Hidden;
		}

		private void BtnlistItemVersion_Click(object sender, RoutedEventArgs e)
		{
			MenuItemMeet.Visibility = Visibility.Hidden;
			MenuItemShare.Visibility = Visibility.Hidden;
			MenuItemDraw.Visibility = Visibility.Hidden;
			MenuItemGeneral.Visibility = Visibility.Hidden;
			MenuItemSecurity.Visibility = Visibility.Hidden;
			MenuItemReset.Visibility = Visibility.Hidden;
			MenuItemVersion.Visibility = Visibility.Visible;
		}


		/// <summary>
		/// The launcher name box is editable only while its icon switch is on. The same pairing is
		/// repeated for launchers 2 and 3, and BtnOK_Click saves the switch into column 2 of rows 1
		/// to 3.
		/// </summary>
		private void Launcher1_icon_toggled(object sender, RoutedEventArgs e)
		{
			NameLauncher1.IsEnabled = ChkLauncher1_icon.IsOn;
		}

		private void Launcher2_icon_toggled(object sender, RoutedEventArgs e)
		{
			NameLauncher2.IsEnabled = ChkLauncher2_icon.IsOn;
		}

		private void Launcher3_icon_toggled(object sender, RoutedEventArgs e)
		{
			NameLauncher3.IsEnabled = ChkLauncher3_icon.IsOn;
		}

		/// <summary>
		/// Accepts the drag as a copy whenever the data carries a file list; other data keeps
		/// whatever Effects value WPF passed in. The Preview variant below does the same on the
		/// tunnelling pass.
		/// </summary>
		private void PathLaunchApp_DragOver(object sender, System.Windows.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effects = System.Windows.DragDropEffects.Copy;
			}
		}

		private void PathLaunchApp_PreviewDragOver(object sender, System.Windows.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effects = System.Windows.DragDropEffects.Copy;
			}
		}

		private void PathLaunchApp_PreviewDrop(object sender, System.Windows.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
			}
		}

		/// <summary>
		/// Works out which of the nine launch slots received the drop. For a move drop it then
		/// loads the icon for the path already in that slot's text box and enables the slot's
		/// switch. Last, it swaps the slot's placeholder labels for its on/off switch.
		/// </summary>
		private void PathLaunchApp_Drop(object sender, System.Windows.DragEventArgs e)
		{
			// i is the grid row and j the column, both 1 to 3. They default to slot 11, so a
			// sender that matches none of the checks below is treated as the first slot.
			int i = 1; int j = 1;

			if (sender == LaunchApp11 || sender == ImgLauncher11 || sender == NameLaunchApp11 || sender == ChkLaunchApp11 || sender == ChkLaunchApp11_enable || sender == PathLaunchApp11 || sender == BtnLaunchApp11 || sender == BtnLaunchApp11_clear) { i = 1; j = 1; }
			else if (sender == LaunchApp12 || sender == ImgLauncher12 || sender == NameLaunchApp12 || sender == ChkLaunchApp12 || sender == ChkLaunchApp12_enable || sender == PathLaunchApp12 || sender == BtnLaunchApp12 || sender == BtnLaunchApp12_clear) { i = 1; j = 2; }
			else if (sender == LaunchApp13 || sender == ImgLauncher13 || sender == NameLaunchApp13 || sender == ChkLaunchApp13 || sender == ChkLaunchApp13_enable || sender == PathLaunchApp13 || sender == BtnLaunchApp13 || sender == BtnLaunchApp13_clear) { i = 1; j = 3; }
			else if (sender == LaunchApp21 || sender == ImgLauncher21 || sender == NameLaunchApp21 || sender == ChkLaunchApp21 || sender == ChkLaunchApp21_enable || sender == PathLaunchApp21 || sender == BtnLaunchApp21 || sender == BtnLaunchApp21_clear) { i = 2; j = 1; }
			else if (sender == LaunchApp22 || sender == ImgLauncher22 || sender == NameLaunchApp22 || sender == ChkLaunchApp22 || sender == ChkLaunchApp22_enable || sender == PathLaunchApp22 || sender == BtnLaunchApp22 || sender == BtnLaunchApp22_clear) { i = 2; j = 2; }
			else if (sender == LaunchApp23 || sender == ImgLauncher23 || sender == NameLaunchApp23 || sender == ChkLaunchApp23 || sender == ChkLaunchApp23_enable || sender == PathLaunchApp23 || sender == BtnLaunchApp23 || sender == BtnLaunchApp23_clear) { i = 2; j = 3; }
			else if (sender == LaunchApp31 || sender == ImgLauncher31 || sender == NameLaunchApp31 || sender == ChkLaunchApp31 || sender == ChkLaunchApp31_enable || sender == PathLaunchApp31 || sender == BtnLaunchApp31 || sender == BtnLaunchApp31_clear) { i = 3; j = 1; }
			else if (sender == LaunchApp32 || sender == ImgLauncher32 || sender == NameLaunchApp32 || sender == ChkLaunchApp32 || sender == ChkLaunchApp32_enable || sender == PathLaunchApp32 || sender == BtnLaunchApp32 || sender == BtnLaunchApp32_clear) { i = 3; j = 2; }
			else if (sender == LaunchApp33 || sender == ImgLauncher33 || sender == NameLaunchApp33 || sender == ChkLaunchApp33 || sender == ChkLaunchApp33_enable || sender == PathLaunchApp33 || sender == BtnLaunchApp33 || sender == BtnLaunchApp33_clear) { i = 3; j = 3; }

			// The drop data is asked for an "EffectiveDropEffects" entry as a nullable int. When
			// that entry is absent, the comparison is false and only the visibility swap further
			// down runs.
			if ((e.Data.GetData("EffectiveDropEffects") as int?) == (int)System.Windows.DragDropEffects.Move)
			{
				// Walks all nine row/column pairs but acts only on the one equal to (i, j). The
				// digits are joined into field names, e.g. i = 2, j = 3 gives "PathLaunchApp23",
				// "ImgLauncher23" and "ChkLaunchApp23".
				for (int ii = 1; ii <= 3; ii++)
				{
					for (int jj = 1; jj <= 3; jj++)
					{
						if (i == ii && j == jj)
						{
							// Reads the slot's text box through reflection. If a control is
							// renamed so the built name no longer matches a field, GetField
							// returns null and this line throws.
							string PathLaunchApp = ((Xceed.Wpf.Toolkit.WatermarkTextBox)typeof(SettingWindow)
							.GetField("PathLaunchApp" + ii + jj, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
							.GetValue(this)).Text;

							// An empty path leaves the icon and switch untouched. Otherwise
							// ExeIcon gets this window and writes a PNG icon for the path into the
							// slot's Image control.
							if (!string.IsNullOrEmpty(PathLaunchApp))
							{
								ExeIcon exeIcon = new ExeIcon(this);
								exeIcon.GetAppIcon(PathLaunchApp, "PNG", (System.Windows.Controls.Image)typeof(SettingWindow).GetField("ImgLauncher" + ii + jj, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(this));
								((MahApps.Metro.Controls.ToggleSwitch)typeof(SettingWindow).GetField("ChkLaunchApp" + ii + jj, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(this)).IsEnabled = true;
							}
						}
					}
				}
			}

			// Labels are numbered linearly as (i − 1) × 3 + j, so slot 23 maps to IconLabel6 and
			// slot 31 to IconLabel7. The placeholder labels and the "_enable" switch are hidden,
			// and the slot's own switch is shown.
			if (i == 1 && j == 1)
			{
				IconLabel1.Visibility = Visibility.Hidden;
				IconLabel1_name.Visibility = Visibility.Hidden;
				ChkLaunchApp11_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp11.Visibility = Visibility.Visible;
			}
			else if (i == 1 && j == 2)
			{
				IconLabel2.Visibility = Visibility.Hidden;
				IconLabel2_name.Visibility = Visibility.Hidden;
				ChkLaunchApp12_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp12.Visibility = Visibility.Visible;
			}
			else if (i == 1 && j == 3)
			{
				IconLabel3.Visibility = Visibility.Hidden;
				IconLabel3_name.Visibility = Visibility.Hidden;
				ChkLaunchApp13_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp13.Visibility = Visibility.Visible;
			}
			else if (i == 2 && j == 1)
			{
				IconLabel4.Visibility = Visibility.Hidden;
				IconLabel4_name.Visibility = Visibility.Hidden;
				ChkLaunchApp21_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp21.Visibility = Visibility.Visible;
			}
			else if (i == 2 && j == 2)
			{
				IconLabel5.Visibility = Visibility.Hidden;
				IconLabel5_name.Visibility = Visibility.Hidden;
				ChkLaunchApp22_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp22.Visibility = Visibility.Visible;
			}
			else if (i == 2 && j == 3)
			{
				IconLabel6.Visibility = Visibility.Hidden;
				IconLabel6_name.Visibility = Visibility.Hidden;
				ChkLaunchApp23_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp23.Visibility = Visibility.Visible;
			}
			else if (i == 3 && j == 1)
			{
				IconLabel7.Visibility = Visibility.Hidden;
				IconLabel7_name.Visibility = Visibility.Hidden;
				ChkLaunchApp31_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp31.Visibility = Visibility.Visible;
			}
			else if (i == 3 && j == 2)
			{
				IconLabel8.Visibility = Visibility.Hidden;
				IconLabel8_name.Visibility = Visibility.Hidden;
				ChkLaunchApp32_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp32.Visibility = Visibility.Visible;
			}
			else if (i == 3 && j == 3)
			{
				IconLabel9.Visibility = Visibility.Hidden;
				IconLabel9_name.Visibility = Visibility.Hidden;
				ChkLaunchApp33_enable.Visibility = Visibility.Hidden;
				ChkLaunchApp33.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Keeps the slot's path box and browse button enabled only while its switch is on. The
		/// nine handlers are identical apart from the slot digits.
		/// </summary>
		private void ChkLaunchApp11_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp11.IsEnabled = ChkLaunchApp11.IsOn;
			BtnLaunchApp11.IsEnabled = ChkLaunchApp11.IsOn;
		}

		private void ChkLaunchApp12_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp12.IsEnabled = ChkLaunchApp12.IsOn;
			BtnLaunchApp12.IsEnabled = ChkLaunchApp12.IsOn;
		}

		private void ChkLaunchApp13_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp13.IsEnabled = ChkLaunchApp13.IsOn;
			BtnLaunchApp13.IsEnabled = ChkLaunchApp13.IsOn;
		}

		private void ChkLaunchApp21_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp21.IsEnabled = ChkLaunchApp21.IsOn;
			BtnLaunchApp21.IsEnabled = ChkLaunchApp21.IsOn;
		}

		private void ChkLaunchApp22_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp22.IsEnabled = ChkLaunchApp22.IsOn;
			BtnLaunchApp22.IsEnabled = ChkLaunchApp22.IsOn;
		}

		private void ChkLaunchApp23_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp23.IsEnabled = ChkLaunchApp23.IsOn;
			BtnLaunchApp23.IsEnabled = ChkLaunchApp23.IsOn;
		}

		private void ChkLaunchApp31_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp31.IsEnabled = ChkLaunchApp31.IsOn;
			BtnLaunchApp31.IsEnabled = ChkLaunchApp31.IsOn;
		}

		private void ChkLaunchApp32_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp32.IsEnabled = ChkLaunchApp32.IsOn;
			BtnLaunchApp32.IsEnabled = ChkLaunchApp32.IsOn;
		}

		private void ChkLaunchApp33_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			PathLaunchApp33.IsEnabled = ChkLaunchApp33.IsOn;
			BtnLaunchApp33.IsEnabled = ChkLaunchApp33.IsOn;
		}

		/// <summary>
		/// Acts as a permission check: unless column 0 of the slot's row holds exactly "1", the
		/// switch is forced back off as soon as it is turned on. Slot rows run 4 to 12 in reading
		/// order, row = 3 × (i − 1) + j + 3, so slot 21 is row 7 and slot 33 is row 12.
		/// </summary>
		private void ChkLaunchApp11_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[4, 0] != "1")
			{
				ChkLaunchApp11_enable.IsOn = false;
			}
		}

		private void ChkLaunchApp12_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[5, 0] != "1")
			{
				ChkLaunchApp12_enable.IsOn = false;
			}
		}

		private void ChkLaunchApp13_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[6, 0] != "1")
			{
				ChkLaunchApp13_enable.IsOn = false;
			}
		}

		private void ChkLaunchApp21_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[7, 0] != "1")
			{
				ChkLaunchApp21_enable.IsOn = false;
			}
		}

		private void ChkLaunchApp22_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[8, 0] != "1")
			{
				ChkLaunchApp22_enable.IsOn = false;
			}
		}

		private void ChkLaunchApp23_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[9, 0] != "1")
			{
				ChkLaunchApp23_enable.IsOn = false;
			}
		}

		private void ChkLaunchApp31_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[10, 0] != "1")
			{
				ChkLaunchApp31_enable.IsOn = false;
			}
		}

		private void ChkLaunchApp32_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[11, 0] != "1")
			{
				ChkLaunchApp32_enable.IsOn = false;
			}
		}

		private void ChkLaunchApp33_enable_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			// For slot 33, a failed check also disables the switch itself, the path box and both
			// buttons, so the slot cannot be edited further.
			if (SHM_Settings.SHMConfigFile.InfoArray[12, 0] != "1")
			{
				ChkLaunchApp33_enable.IsOn = false;
				ChkLaunchApp33_enable.IsEnabled = false;
				PathLaunchApp33.IsEnabled = false;
				BtnLaunchApp33.IsEnabled = false;
				BtnLaunchApp33_clear.IsEnabled = false;
			}
		}

		/// <summary>
		/// Rows 13 to 21 gate the system switches the same way: a switch stays on only when column
		/// 0 is "1". BtnOK_Click writes column 1 of these rows only under that same condition.
		/// </summary>
		private void Enable_install_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[13, 0] != "1")
			{
				Enable_install.IsOn = false;
			}
		}

		private void Enable_uninstall_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[14, 0] != "1")
			{
				Enable_uninstall.IsOn = false;
			}
		}

		private void Enable_registry_changes_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[15, 0] != "1")
			{
				Enable_registry_changes.IsOn = false;
			}
		}

		private void Enable_password_change_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[16, 0] != "1")
			{
				Enable_password_change.IsOn = false;
			}
		}

		private void Enable_autorun_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[17, 0] != "1")
			{
				Enable_autorun.IsOn = false;
			}
		}

		private void Enable_TaskManager_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[18, 0] != "1")
			{
				Enable_TaskManager.IsOn = false;
			}
		}

		private void Enable_desktop_taskbar_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[19, 0] != "1")
			{
				Enable_desktop_taskbar.IsOn = false;
			}
		}

		private void Enable_shutdown_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[20, 0] != "1")
			{
				Enable_shutdown.IsOn = false;
			}
		}

		private void Enable_WindowsSettings_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[21, 0] != "1")
			{
				Enable_WindowsSettings.IsOn = false;
			}
		}
		//--檔案清除-----------------------------------------------------

		private void Enable_Reset_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			// Row 22 gates the whole reset group. When it is not "1", the master switch is turned
			// off and six of its sub-switches are disabled so none of them can be set.
			if (SHM_Settings.SHMConfigFile.InfoArray[22, 0] != "1")
			{
				Enable_Reset.IsOn = false;
				Enable_CloseApp.IsEnabled = false;
				Enable_Clear_Chrome.IsEnabled = false;
				Enable_Clear_Edge.IsEnabled = false;
				Enable_Delete_Download.IsEnabled = false;
				Enable_Delete_Desktop.IsEnabled = false;
				Enable_Delete_Recycle.IsEnabled = false;
			}
		}

		/// <summary>
		/// Each reset sub-option checks the same row 22 flag rather than a row of its own, so they
		/// all share one permission.
		/// </summary>
		private void Enable_CloseApp_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[22, 0] != "1")
			{
				Enable_CloseApp.IsOn = false;
			}
		}

		private void Enable_Clear_Edge_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[22, 0] != "1")
			{
				Enable_Clear_Edge.IsOn = false;
			}
		}
		private void Enable_Clear_Chrome_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[22, 0] != "1")
			{
				Enable_Clear_Chrome.IsOn = false;
			}
		}

		private void Enable_Delete_Recycle_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[22, 0] != "1")
			{
				Enable_Delete_Recycle.IsOn = false;
			}
		}

		private void Enable_Delete_Download_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if (SHM_Settings.SHMConfigFile.InfoArray[22, 0] != "1")
			{
				Enable_Delete_Download.IsOn = false;
			}
		}

		/// <summary>
		/// Pressing Enter copies the typed room name to the Room label, or the watermark when the
		/// box is empty. The name is saved to row 24 only by BtnOK_Click.
		/// </summary>
		private void RoomName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
			{
				if (this.RoomName.Text != "")
				{
					this.Room.Content = RoomName.Text;
				}
				else
				{
					this.Room.Content = RoomName.Watermark;
				}
			}
		}

		private void RoomNameColor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
		}

		private void DateTimeColor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
		}

		private void Btn_trans_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
		}

		/// <summary>
		/// Writes the current user's Winlogon "Shell" value so this program starts in place of the
		/// desktop shell. It then offers a forced, immediate restart: /r restarts, /f force-closes
		/// running apps and /t 0 removes the delay.
		/// </summary>
		private void Kiosk_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// OpenSubKey with writable true returns null if the key does not exist. That
				// exception, like any other here including one from Process.Start, is swallowed by
				// the empty catch, so a failure shows no message.
				using (RegistryKey RK_KioskMode = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", true))
				{
					RK_KioskMode.SetValue("Shell", "LordeRa.exe");
				}

				// The restart runs only when the message box returns OK. The message and caption
				// texts come from the language table by id.
				if (MessageBoxResult.OK == System.Windows.MessageBox.Show(SHM_Settings.StringRes_LanguageSystem["id984"], SHM_Settings.StringRes_LanguageSystem["id104"], MessageBoxButton.OK, MessageBoxImage.Warning))
				{
					Process.Start("shutdown.exe", "/r /f /t 0");
				}
			}
			catch { }
		}
		/// <summary>
		/// Restores "explorer.exe" as the current user's shell, reversing the value Kiosk_Click
		/// writes, and offers the same forced restart with the same silent error handling.
		/// </summary>
		private void Kiosk_disable_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				using (RegistryKey RK_KioskMode = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon", true))
				{
					RK_KioskMode.SetValue("Shell", "explorer.exe");
				}

				if (MessageBoxResult.OK == System.Windows.MessageBox.Show(SHM_Settings.StringRes_LanguageSystem["id985"], SHM_Settings.StringRes_LanguageSystem["id104"], MessageBoxButton.OK, MessageBoxImage.Warning))
				{
					Process.Start("shutdown.exe", "/r /f /t 0");
				}
			}
			catch { }
		}

		/// <summary>
		/// Lets the user pick one .jpg file. The path lands in PathShowImg only when the dialog
		/// returns OK, and it is stored in row 29 when BtnOK_Click runs.
		/// </summary>
		public void BtnShowImg_Click(object sender, RoutedEventArgs e)
		{
			using (var fileDialog = new Forms.OpenFileDialog())
			{
				fileDialog.Multiselect = false;
				fileDialog.Filter = "jpg file(*.jpg)|*.jpg";
				fileDialog.FilterIndex = 0;
				fileDialog.RestoreDirectory = true;

				if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
				{
					PathShowImg.Text = fileDialog.FileName;
				}
			}
		}

		/// <summary>
		/// Estimates a scale value from the primary screen width and the desktop DPI, stores it as
		/// text in StatusbarWpfScale and opens the Wpfscale dialog modally. BtnOK_Click later saves
		/// that value into row 36.
		/// </summary>
		public void BtnShowScale_Click(object sender, RoutedEventArgs e)
		{
			System.Drawing.Rectangle currentBounds = Forms.Screen.PrimaryScreen.Bounds;
			SHM_Settings.StatusbarWpfScale = "100";

			// FromHwnd with IntPtr.Zero gives a Graphics object for the desktop, and the using
			// block disposes it.
			using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero))
			{
				// Width is an int and DpiX a float, so the division is floating point. For
				// example, 1920 px at 144 DPI gives 1920 / 144 × 96 = 1280, and 1920 px at 96 DPI
				// gives 1920. The "100" set above remains only if getting the Graphics object
				// throws.
				SHM_Settings.StatusbarWpfScale = Math.Round(currentBounds.Width / graph.DpiX * 96).ToString();
			}

			Wpfscale wpfscale = new Wpfscale();
			wpfscale.ShowDialog();
		}

		/// <summary>
		/// When the selected item is not a ComboBoxItem, the null-conditional sets
		/// StatusbarLanguage to null. BtnOK_Click saves languageComboBox.Text, not this value.
		/// </summary>
		private void languageComboBoxSelectionChanged(object sender, RoutedEventArgs e)
		{
			SHM_Settings.StatusbarLanguage = (languageComboBox.SelectedItem as ComboBoxItem)?.Content.ToString();
		}

		/// <summary>
		/// Places the modal security dialog a third of the way down this window and centres it
		/// horizontally using the dialog's declared Width. This window is made fully transparent
		/// before ShowDialog blocks.
		/// </summary>
		private void BtnChange_Click(object sender, RoutedEventArgs e)
		{
			SecurityChange SecurityChange = new SecurityChange();
			SecurityChange.Owner = this;
			SecurityChange.Top = (SecurityChange.Owner.Top + SecurityChange.Owner.ActualHeight / 3);
			SecurityChange.Left = (SecurityChange.Owner.Left + (SecurityChange.Owner.ActualWidth - SecurityChange.Width) / 2);
			SecurityChange.Owner.Opacity = 0;
			SecurityChange.ShowDialog();
		}

		/// <summary>
		/// Copies the control values into the shared InfoArray and saves it. Booleans are stored as
		/// the strings "True" or "False". Rows whose column 0 is not "1" keep their previous column
		/// 1 value.
		/// </summary>
		public void BtnOK_Click(object sender, RoutedEventArgs e)
		{
			// Launcher captions go to column 1 of rows 1 to 3. Slot captions go to column 0 of
			// rows 41 to 49 in reading order, so slot 11 goes to row 41 and slot 33 to row 49.
			SHM_Settings.SHMConfigFile.InfoArray[1, 1] = NameLauncher1.Text;
			SHM_Settings.SHMConfigFile.InfoArray[41, 0] = NameLaunchApp11.Text;

			SHM_Settings.SHMConfigFile.InfoArray[2, 1] = NameLauncher2.Text;
			SHM_Settings.SHMConfigFile.InfoArray[42, 0] = NameLaunchApp12.Text;

			SHM_Settings.SHMConfigFile.InfoArray[3, 1] = NameLauncher3.Text;
			SHM_Settings.SHMConfigFile.InfoArray[43, 0] = NameLaunchApp13.Text;

			SHM_Settings.SHMConfigFile.InfoArray[44, 0] = NameLaunchApp21.Text;
			SHM_Settings.SHMConfigFile.InfoArray[45, 0] = NameLaunchApp22.Text;
			SHM_Settings.SHMConfigFile.InfoArray[46, 0] = NameLaunchApp23.Text;
			SHM_Settings.SHMConfigFile.InfoArray[47, 0] = NameLaunchApp31.Text;
			SHM_Settings.SHMConfigFile.InfoArray[48, 0] = NameLaunchApp32.Text;
			SHM_Settings.SHMConfigFile.InfoArray[49, 0] = NameLaunchApp33.Text;

			// Slot switch states go to column 1 of rows 4 to 12, but only for permitted slots.
			if (SHM_Settings.SHMConfigFile.InfoArray[4, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[4, 1] = ChkLaunchApp11.IsOn ? "True" : "False";
			if (SHM_Settings.SHMConfigFile.InfoArray[5, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[5, 1] = ChkLaunchApp12.IsOn ? "True" : "False";
			if (SHM_Settings.SHMConfigFile.InfoArray[6, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[6, 1] = ChkLaunchApp13.IsOn ? "True" : "False";
			if (SHM_Settings.SHMConfigFile.InfoArray[7, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[7, 1] = ChkLaunchApp21.IsOn ? "True" : "False";
			if (SHM_Settings.SHMConfigFile.InfoArray[8, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[8, 1] = ChkLaunchApp22.IsOn ? "True" : "False";
			if (SHM_Settings.SHMConfigFile.InfoArray[9, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[9, 1] = ChkLaunchApp23.IsOn ? "True" : "False";
			if (SHM_Settings.SHMConfigFile.InfoArray[10, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[10, 1] = ChkLaunchApp31.IsOn ? "True" : "False";
			if (SHM_Settings.SHMConfigFile.InfoArray[11, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[11, 1] = ChkLaunchApp32.IsOn ? "True" : "False";
			if (SHM_Settings.SHMConfigFile.InfoArray[12, 0] == "1") SHM_Settings.SHMConfigFile.InfoArray[12, 1] = ChkLaunchApp33.IsOn ? "True" : "False";

			// Slot paths go to rows 50 to 58, again in reading order, so slot 21 goes to row 53.
			SHM_Settings.SHMConfigFile.InfoArray[50, 0] = PathLaunchApp11.Text;
			SHM_Settings.SHMConfigFile.InfoArray[51, 0] = PathLaunchApp12.Text;
			SHM_Settings.SHMConfigFile.InfoArray[52, 0] = PathLaunchApp13.Text;
			SHM_Settings.SHMConfigFile.InfoArray[53, 0] = PathLaunchApp21.Text;
			SHM_Settings.SHMConfigFile.InfoArray[54, 0] = PathLaunchApp22.Text;
			SHM_Settings.SHMConfigFile.InfoArray[55, 0] = PathLaunchApp23.Text;
			SHM_Settings.SHMConfigFile.InfoArray[56, 0] = PathLaunchApp31.Text;
			SHM_Settings.SHMConfigFile.InfoArray[57, 0] = PathLaunchApp32.Text;
			SHM_Settings.SHMConfigFile.InfoArray[58, 0] = PathLaunchApp33.Text;

			SHM_Settings.SHMConfigFile.InfoArray[1, 2] = ChkLauncher1_icon.IsOn ? "True" : "False";
			SHM_Settings.SHMConfigFile.InfoArray[2, 2] = ChkLauncher2_icon.IsOn ? "True" : "False";
			SHM_Settings.SHMConfigFile.InfoArray[3, 2] = ChkLauncher3_icon.IsOn ? "True" : "False";

			SHM_Settings.SHMConfigFile.InfoArray[24, 0] = RoomName.Text;

			// Left stores "True" and right stores "False". With neither radio button checked, row
			// 25 keeps its old value.
			if (RoomName_left.IsChecked == true)
				SHM_Settings.SHMConfigFile.InfoArray[25, 0] = true.ToString();
			else if (RoomName_right.IsChecked == true)
				SHM_Settings.SHMConfigFile.InfoArray[25, 0] = false.ToString();

			// Slider values are stored as text in column 4 of rows 26 to 28, a different column
			// from the toggle rows.
			SHM_Settings.SHMConfigFile.InfoArray[26, 4] = RoomNameColor_slide.Value.ToString();
			SHM_Settings.SHMConfigFile.InfoArray[27, 4] = DateTimeColor_slide.Value.ToString();
			SHM_Settings.SHMConfigFile.InfoArray[28, 4] = Btn_trans_slide.Value.ToString();			//LaunchApp Transparent

			SHM_Settings.SHMConfigFile.InfoArray[29, 0] = PathShowImg.Text;

			if (Chk24Hour.IsOn == true)
				SHM_Settings.SHMConfigFile.InfoArray[30, 0] = true.ToString();
			else
				SHM_Settings.SHMConfigFile.InfoArray[30, 0] = false.ToString();

			if (ChkShowLauncher.IsOn == true)
				SHM_Settings.SHMConfigFile.InfoArray[31, 0] = true.ToString();
			else
				SHM_Settings.SHMConfigFile.InfoArray[31, 0] = false.ToString();

			if (ChkShowClose.IsOn == true)
				SHM_Settings.SHMConfigFile.InfoArray[33, 0] = true.ToString();
			else
				SHM_Settings.SHMConfigFile.InfoArray[33, 0] = false.ToString();

			if (ChkShowSettingBtn.IsOn == true)
				SHM_Settings.SHMConfigFile.InfoArray[34, 0] = true.ToString();
			else
				SHM_Settings.SHMConfigFile.InfoArray[34, 0] = false.ToString();

			// Row 35 takes the combo box's displayed Text. Row 36 takes whatever scale
			// BtnShowScale_Click last computed, or its earlier value if that button was never
			// pressed.
			SHM_Settings.SHMConfigFile.InfoArray[35, 0] = languageComboBox.Text;
			SHM_Settings.SHMConfigFile.InfoArray[36, 0] = SHM_Settings.StatusbarWpfScale;

			// For the taskbar, Task Manager and Windows settings rows (19, 18, 21), the Misc call
			// runs after column 1 is updated and inside the permission check. When the row is not
			// permitted, both the write and the call are skipped.
			if (SHM_Settings.SHMConfigFile.InfoArray[19, 0] == "1")
			{
				if(Enable_desktop_taskbar.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[19, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[19, 1] = false.ToString();

				Misc.Enable_desktop_statusbar();
			}
			// Rows 13 to 17 and 20 are written under the same permission rule but trigger no Misc
			// call here.
			if (SHM_Settings.SHMConfigFile.InfoArray[13, 0] == "1")
			{
				if (Enable_install.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[13, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[13, 1] = false.ToString();
			}
			if (SHM_Settings.SHMConfigFile.InfoArray[14, 0] == "1")
			{
				if (Enable_uninstall.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[14, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[14, 1] = false.ToString();
			}
			if (SHM_Settings.SHMConfigFile.InfoArray[15, 0] == "1")
			{
				if (Enable_registry_changes.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[15, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[15, 1] = false.ToString();
			}
			if (SHM_Settings.SHMConfigFile.InfoArray[16, 0] == "1")
			{
				if (Enable_password_change.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[16, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[16, 1] = false.ToString();
			}
			if (SHM_Settings.SHMConfigFile.InfoArray[17, 0] == "1")
			{
				if (Enable_autorun.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[17, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[17, 1] = false.ToString();
			}
			if (SHM_Settings.SHMConfigFile.InfoArray[18, 0] == "1")
			{
				if (Enable_TaskManager.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[18, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[18, 1] = false.ToString();

				Misc.Enable_TaskManager();
			}
			if (SHM_Settings.SHMConfigFile.InfoArray[20, 0] == "1")
			{
				if (Enable_shutdown.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[20, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[20, 1] = false.ToString();
			}
			if (SHM_Settings.SHMConfigFile.InfoArray[21, 0] == "1")
			{
				if (Enable_WindowsSettings.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[21, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[21, 1] = false.ToString();

				Misc.Enable_WindowsSettings();
			}
			// Row 22's permission also decides whether the six reset sub-options are saved, into
			// column 1 of rows 23, 62, 63, 69, 70 and 72.
			if (SHM_Settings.SHMConfigFile.InfoArray[22, 0] == "1")
			{
				if (Enable_Reset.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[22, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[22, 1] = false.ToString();

				if (Enable_CloseApp.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[23, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[23, 1] = false.ToString();

				if (Enable_Clear_Edge.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[62, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[62, 1] = false.ToString();

				if (Enable_Clear_Chrome.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[63, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[63, 1] = false.ToString();

				if (Enable_Delete_Download.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[69, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[69, 1] = false.ToString();

				if (Enable_Delete_Desktop.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[70, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[70, 1] = false.ToString();

				if (Enable_Delete_Recycle.IsOn == true)
					SHM_Settings.SHMConfigFile.InfoArray[72, 1] = true.ToString();
				else
					SHM_Settings.SHMConfigFile.InfoArray[72, 1] = false.ToString();
			}

			// Saves to the relative path "SHConfig.xml", which resolves against the process's
			// current directory, and only then closes the window.
			SHM_Settings.SHMConfigFile.SaveConfig("SHConfig.xml");
			Close();
		}

		/// <summary>
		/// Copies only the settings-button switch into row 34; other edits on the form are not
		/// written to InfoArray here. It passes false to both Misc calls, then saves and closes.
		/// </summary>
		public void BtnApply_Click(object sender, RoutedEventArgs e)
		{
			SHM_Settings.SHMConfigFile.InfoArray[34, 0] = ChkShowSettingBtn.IsOn ? "True" : "False";

			Misc.DisableRegistryTools(false);
			Misc.DisableTaskMgr(false);

			SHM_Settings.SHMConfigFile.SaveConfig("SHConfig.xml");

			this.Close();
		}

		/// <summary>
		/// Closes without writing anything to InfoArray. Values already changed by other handlers,
		/// such as StatusbarWpfScale or StatusbarLanguage, stay as set.
		/// </summary>
		public void BtnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
    }
}
