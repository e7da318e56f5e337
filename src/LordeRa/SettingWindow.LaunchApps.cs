/*
 * Handles dragging files onto nine launcher slots (suffixes 11–13, 21–23, 31–33) and a
 * background-image target, plus each slot's enable switch and clear button. While a file drag
 * moves over a slot, DragOver tints that slot's container, and DragLeave sets it back to opaque
 * white. Drop takes the first dropped path, loads its shell icon and fills the slot's path, name
 * and image, or fills the background path box. A slot is found by comparing e.Source with its
 * container and seven child controls, so a drop on any of them counts. GetIconImage rebuilds one
 * row's three icons from the stored path texts, and the Preview handlers forward into DragOver and
 * Drop.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MahApps.Metro.Controls;
using Microsoft.Win32;

using System.Windows.Media.Imaging;
using Microsoft.WindowsAPICodePack.Shell;
using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;

namespace LordeRa
{
    /// <summary>
    /// SettingWindow.xaml の相互作用ロジック
    /// </summary>

    public partial class SettingWindow : MetroWindow
    {
        #region ドラッグアンドドロップ
        //===================================================================================================================================ドラッグアンドドロップ

        private void PathLaunchApp_DragOver(object sender, DragEventArgs e)
        {
            //ドラッグされたデータにFileDrop形式のものが含まれているか調べる
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //ドラッグ中のマウスのカーソルを変更する
                e.Effects = DragDropEffects.All;

                //ドロップした場所によって背景色を変更
                if (e.Source == LaunchApp11 || e.Source == ImgLauncher11 || e.Source == ChkLaunchApp11_enable || e.Source == ChkLaunchApp11 || e.Source == BtnLaunchApp11 || e.Source == BtnLaunchApp11_clear || e.Source == PathLaunchApp11 || e.Source == NameLaunchApp11) { LaunchApp11.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }
                // Same eight-way source test for slot 12; a match gives the LaunchApp12 container
                // a mostly transparent tint (alpha 0x20 of 0xFF). Each control appears in only one
                // slot's list, so at most one slot is tinted per event. BG_image has no branch
                // here, so it is never tinted.
                if (e.Source == LaunchApp12 || e.Source == ImgLauncher12 || e.Source == ChkLaunchApp12_enable || e.Source == ChkLaunchApp12 || e.Source == BtnLaunchApp12 || e.Source == BtnLaunchApp12_clear || e.Source == PathLaunchApp12 || e.Source == NameLaunchApp12) { LaunchApp12.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }
                if (e.Source == LaunchApp13 || e.Source == ImgLauncher13 || e.Source == ChkLaunchApp13_enable || e.Source == ChkLaunchApp13 || e.Source == BtnLaunchApp13 || e.Source == BtnLaunchApp13_clear || e.Source == PathLaunchApp13 || e.Source == NameLaunchApp13) { LaunchApp13.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }
                if (e.Source == LaunchApp21 || e.Source == ImgLauncher21 || e.Source == ChkLaunchApp21_enable || e.Source == ChkLaunchApp21 || e.Source == BtnLaunchApp21 || e.Source == BtnLaunchApp21_clear || e.Source == PathLaunchApp21 || e.Source == NameLaunchApp21) { LaunchApp21.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }
                if (e.Source == LaunchApp22 || e.Source == ImgLauncher22 || e.Source == ChkLaunchApp22_enable || e.Source == ChkLaunchApp22 || e.Source == BtnLaunchApp22 || e.Source == BtnLaunchApp22_clear || e.Source == PathLaunchApp22 || e.Source == NameLaunchApp22) { LaunchApp22.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }
                if (e.Source == LaunchApp23 || e.Source == ImgLauncher23 || e.Source == ChkLaunchApp23_enable || e.Source == ChkLaunchApp23 || e.Source == BtnLaunchApp23 || e.Source == BtnLaunchApp23_clear || e.Source == PathLaunchApp23 || e.Source == NameLaunchApp23) { LaunchApp23.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }
                if (e.Source == LaunchApp31 || e.Source == ImgLauncher31 || e.Source == ChkLaunchApp31_enable || e.Source == ChkLaunchApp31 || e.Source == BtnLaunchApp31 || e.Source == BtnLaunchApp31_clear || e.Source == PathLaunchApp31 || e.Source == NameLaunchApp31) { LaunchApp31.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }
                if (e.Source == LaunchApp32 || e.Source == ImgLauncher32 || e.Source == ChkLaunchApp32_enable || e.Source == ChkLaunchApp32 || e.Source == BtnLaunchApp32 || e.Source == BtnLaunchApp32_clear || e.Source == PathLaunchApp32 || e.Source == NameLaunchApp32) { LaunchApp32.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }
                // Last slot of the grid. A source outside all nine lists, such as BG_image, leaves
                // every background unchanged while Effects still allows the drop.
                if (e.Source == LaunchApp33 || e.Source == ImgLauncher33 || e.Source == ChkLaunchApp33_enable || e.Source == ChkLaunchApp33 || e.Source == BtnLaunchApp33 || e.Source == BtnLaunchApp33_clear || e.Source == PathLaunchApp33 || e.Source == NameLaunchApp33) { LaunchApp33.Background = new SolidColorBrush(Color.FromArgb(0x20, 0x32, 0x96, 0xC8)); }

            }
        }

        /// <summary>
        /// Resets the tint of the slot that e.Source belongs to. Unlike DragOver it does not check
        /// for FileDrop data, and Drop's error path also calls it with the drop's own arguments to
        /// clear a tint left by DragOver.
        /// </summary>
        private void PathLaunchApp_DragLeave(object sender, DragEventArgs e)
        {
            // The reset is a fixed opaque white brush, not a saved earlier brush. Drop assigns the
            // same white after a successful fill, so white is the slot's resting colour as far as
            // this code is concerned.
            if (e.Source == LaunchApp11 || e.Source == ImgLauncher11 || e.Source == ChkLaunchApp11_enable || e.Source == ChkLaunchApp11 || e.Source == BtnLaunchApp11 || e.Source == BtnLaunchApp11_clear || e.Source == PathLaunchApp11 || e.Source == NameLaunchApp11) { LaunchApp11.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
            if (e.Source == LaunchApp12 || e.Source == ImgLauncher12 || e.Source == ChkLaunchApp12_enable || e.Source == ChkLaunchApp12 || e.Source == BtnLaunchApp12 || e.Source == BtnLaunchApp12_clear || e.Source == PathLaunchApp12 || e.Source == NameLaunchApp12) { LaunchApp12.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
            if (e.Source == LaunchApp13 || e.Source == ImgLauncher13 || e.Source == ChkLaunchApp13_enable || e.Source == ChkLaunchApp13 || e.Source == BtnLaunchApp13 || e.Source == BtnLaunchApp13_clear || e.Source == PathLaunchApp13 || e.Source == NameLaunchApp13) { LaunchApp13.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
            if (e.Source == LaunchApp21 || e.Source == ImgLauncher21 || e.Source == ChkLaunchApp21_enable || e.Source == ChkLaunchApp21 || e.Source == BtnLaunchApp21 || e.Source == BtnLaunchApp21_clear || e.Source == PathLaunchApp21 || e.Source == NameLaunchApp21) { LaunchApp21.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
            if (e.Source == LaunchApp22 || e.Source == ImgLauncher22 || e.Source == ChkLaunchApp22_enable || e.Source == ChkLaunchApp22 || e.Source == BtnLaunchApp22 || e.Source == BtnLaunchApp22_clear || e.Source == PathLaunchApp22 || e.Source == NameLaunchApp22) { LaunchApp22.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
            if (e.Source == LaunchApp23 || e.Source == ImgLauncher23 || e.Source == ChkLaunchApp23_enable || e.Source == ChkLaunchApp23 || e.Source == BtnLaunchApp23 || e.Source == BtnLaunchApp23_clear || e.Source == PathLaunchApp23 || e.Source == NameLaunchApp23) { LaunchApp23.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
            if (e.Source == LaunchApp31 || e.Source == ImgLauncher31 || e.Source == ChkLaunchApp31_enable || e.Source == ChkLaunchApp31 || e.Source == BtnLaunchApp31 || e.Source == BtnLaunchApp31_clear || e.Source == PathLaunchApp31 || e.Source == NameLaunchApp31) { LaunchApp31.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
            if (e.Source == LaunchApp32 || e.Source == ImgLauncher32 || e.Source == ChkLaunchApp32_enable || e.Source == ChkLaunchApp32 || e.Source == BtnLaunchApp32 || e.Source == BtnLaunchApp32_clear || e.Source == PathLaunchApp32 || e.Source == NameLaunchApp32) { LaunchApp32.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
            if (e.Source == LaunchApp33 || e.Source == ImgLauncher33 || e.Source == ChkLaunchApp33_enable || e.Source == ChkLaunchApp33 || e.Source == BtnLaunchApp33 || e.Source == BtnLaunchApp33_clear || e.Source == PathLaunchApp33 || e.Source == NameLaunchApp33) { LaunchApp33.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)); }
        }

        /// <summary>
        /// Fills the slot under the drop from the first dropped path, or sets the background image
        /// path when the target is BG_image. Every failure from reading the path onward goes to one
        /// catch block, which logs, clears the tint and shows a message.
        /// </summary>
        private void PathLaunchApp_Drop(object sender, DragEventArgs e)
        {
            //ドロップされたデータはstring[]でないと扱えない
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) { return; }
            //ドロップされたファイル名を取得し、
            //テキストボックスに表示する
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // The try starts before the first files[0] read. An empty file array therefore raises
            // an index error that is caught here, as does a path the shell cannot open.
            try
            {
                // Only files[0] is used; any other dropped files are ignored. The ShellFile is
                // disposed when this block ends, after every branch below has read its thumbnail.
                using (ShellFile LaunchAppThumb = ShellFile.FromFilePath(files[0]))
                {
                    // IconOnly asks for the file's icon instead of a content preview, so a dropped
                    // picture or document shows its file-type icon rather than its contents.
                    LaunchAppThumb.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;
            
            //ドロップした場所によってパス等情報を変更

                    if (e.Source == LaunchApp11 || e.Source == ImgLauncher11 || e.Source == ChkLaunchApp11_enable || e.Source == ChkLaunchApp11 || e.Source == BtnLaunchApp11 || e.Source == BtnLaunchApp11_clear || e.Source == PathLaunchApp11 || e.Source == NameLaunchApp11)
                    {
                        // A new drop always sets the slot's _enable switch to off, whatever state
                        // it was in before.
                        ChkLaunchApp11_enable.IsOn = false;
                        // The full path is stored unchanged. GetIconImage later reads this text
                        // back to rebuild the icon.
                        PathLaunchApp11.Text = files[0];
                        // The bitmap is read while the ShellFile is still open inside the using
                        // block.
                        ImgLauncher11.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                        // The name is the last path element without its extension; for example,
                        // "C:\Tools\editor.exe" gives "editor" and a folder "C:\Data" gives
                        // "Data".
                        NameLaunchApp11.Text = Path.GetFileNameWithoutExtension(files[0]);
                        // WPF does not raise DragLeave after a completed drop, so the tint that
                        // DragOver applied is cleared here.
                        LaunchApp11.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                    }
                    // Slot 12 gets the same steps: switch off, path, icon, name, then the white
                    // background.
                    if (e.Source == LaunchApp12 || e.Source == ImgLauncher12 || e.Source == ChkLaunchApp12_enable || e.Source == ChkLaunchApp12 || e.Source == BtnLaunchApp12 || e.Source == BtnLaunchApp12_clear || e.Source == PathLaunchApp12 || e.Source == NameLaunchApp12)
                    {
                        ChkLaunchApp12_enable.IsOn = false;
                            PathLaunchApp12.Text = files[0];
                            ImgLauncher12.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                            NameLaunchApp12.Text = Path.GetFileNameWithoutExtension(files[0]);
                            LaunchApp12.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        }
                    // Slot 13, same steps as slot 11.
                    if (e.Source == LaunchApp13 || e.Source == ImgLauncher13 || e.Source == ChkLaunchApp13_enable || e.Source == ChkLaunchApp13 || e.Source == BtnLaunchApp13 || e.Source == BtnLaunchApp13_clear || e.Source == PathLaunchApp13 || e.Source == NameLaunchApp13)
                    {
                        ChkLaunchApp13_enable.IsOn = false;
                            PathLaunchApp13.Text = files[0];
                            ImgLauncher13.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                            NameLaunchApp13.Text = Path.GetFileNameWithoutExtension(files[0]);
                            LaunchApp13.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        }
                    // Slot 21, first slot of the second row, which GetIconImage("2") also
                    // refreshes.
                    if (e.Source == LaunchApp21 || e.Source == ImgLauncher21 || e.Source == ChkLaunchApp21_enable || e.Source == ChkLaunchApp21 || e.Source == BtnLaunchApp21 || e.Source == BtnLaunchApp21_clear || e.Source == PathLaunchApp21 || e.Source == NameLaunchApp21)
                    {
                        ChkLaunchApp21_enable.IsOn = false;
                            PathLaunchApp21.Text = files[0];
                            ImgLauncher21.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                            NameLaunchApp21.Text = Path.GetFileNameWithoutExtension(files[0]);
                            LaunchApp21.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        }
                    // Slot 22, same steps.
                    if (e.Source == LaunchApp22 || e.Source == ImgLauncher22 || e.Source == ChkLaunchApp22_enable || e.Source == ChkLaunchApp22 || e.Source == BtnLaunchApp22 || e.Source == BtnLaunchApp22_clear || e.Source == PathLaunchApp22 || e.Source == NameLaunchApp22)
                    {
                        ChkLaunchApp22_enable.IsOn = false;
                            PathLaunchApp22.Text = files[0];
                            ImgLauncher22.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                            NameLaunchApp22.Text = Path.GetFileNameWithoutExtension(files[0]);
                            LaunchApp22.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        }
                    // Slot 23, same steps.
                    if (e.Source == LaunchApp23 || e.Source == ImgLauncher23 || e.Source == ChkLaunchApp23_enable || e.Source == ChkLaunchApp23 || e.Source == BtnLaunchApp23 || e.Source == BtnLaunchApp23_clear || e.Source == PathLaunchApp23 || e.Source == NameLaunchApp23)
                    {
                        ChkLaunchApp23_enable.IsOn = false;
                            PathLaunchApp23.Text = files[0];
                            ImgLauncher23.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                            NameLaunchApp23.Text = Path.GetFileNameWithoutExtension(files[0]);
                            LaunchApp23.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        }
                    // Slot 31, first slot of the third row.
                    if (e.Source == LaunchApp31 || e.Source == ImgLauncher31 || e.Source == ChkLaunchApp31_enable || e.Source == ChkLaunchApp31 || e.Source == BtnLaunchApp31 || e.Source == BtnLaunchApp31_clear || e.Source == PathLaunchApp31 || e.Source == NameLaunchApp31)
                    {
                        ChkLaunchApp31_enable.IsOn = false;
                            PathLaunchApp31.Text = files[0];
                            ImgLauncher31.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                            NameLaunchApp31.Text = Path.GetFileNameWithoutExtension(files[0]);
                            LaunchApp31.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        }
                    // Slot 32, same steps.
                    if (e.Source == LaunchApp32 || e.Source == ImgLauncher32 || e.Source == ChkLaunchApp32_enable || e.Source == ChkLaunchApp32 || e.Source == BtnLaunchApp32 || e.Source == BtnLaunchApp32_clear || e.Source == PathLaunchApp32 || e.Source == NameLaunchApp32)
                    {
                        ChkLaunchApp32_enable.IsOn = false;
                            PathLaunchApp32.Text = files[0];
                            ImgLauncher32.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                            NameLaunchApp32.Text = Path.GetFileNameWithoutExtension(files[0]);
                            LaunchApp32.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        }
                    // Slot 33, same steps.
                    if (e.Source == LaunchApp33 || e.Source == ImgLauncher33 || e.Source == ChkLaunchApp33_enable || e.Source == ChkLaunchApp33 || e.Source == BtnLaunchApp33 || e.Source == BtnLaunchApp33_clear || e.Source == PathLaunchApp33 || e.Source == NameLaunchApp33)
                    {
                        ChkLaunchApp33_enable.IsOn = false;
                            PathLaunchApp33.Text = files[0];
                            ImgLauncher33.Source = LaunchAppThumb.Thumbnail.BitmapSource;
                            NameLaunchApp33.Text = Path.GetFileNameWithoutExtension(files[0]);
                            LaunchApp33.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        }

                    // The background target shares the icon lookup above, so a path the shell
                    // cannot open ends in the error message here too, even though no icon is used.
                    if(e.Source == BG_image)
                    {
                        // Only the path text changes for the background target; no name or image
                        // is set, and no background is reset because DragOver never tinted it.
                        PathShowImg.Text = files[0];
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is joined to the message by string concatenation, so the log gets
                // its full text, including the stack trace.
                Log("Error while reading the dropped file: " + ex);
                // Calls DragLeave with the same source so the failed slot loses the tint it got
                // during DragOver.
                PathLaunchApp_DragLeave(sender, e);
                // The message text is looked up by the key str_DropError in this window's resource
                // dictionary and cast to string.
                MessageBox.Show(this, (string)Resources["str_DropError"]);
            }
        }

        /// <summary>
        /// Runs on the tunnelling event, before controls such as the path text boxes apply their
        /// own drag handling. That handling could otherwise replace the Effects value and reject
        /// file drops.
        /// </summary>
        private void PathLaunchApp_PreviewDragOver(object sender, DragEventArgs e)
        {
            // Reuses the bubbling handler's logic, so the tint and Effects rules are the same.
            PathLaunchApp_DragOver(sender, e);
            // Marking the event handled stops the bubbling DragOver from reaching the target
            // control's own handling.
            e.Handled = true;
        }

        /// <summary>
        /// Forwards the tunnelling drop to the main drop handler.
        /// </summary>
        private void PathLaunchApp_PreviewDrop(object sender, DragEventArgs e)
        {
            // Handled is not set here, so the bubbling Drop event still continues after this call.
            PathLaunchApp_Drop(sender, e);
        }

        /// <summary>
        /// Reloads the three icons of one row from the path boxes. num "1", "2" or "3" picks slots
        /// 11–13, 21–23 or 31–33; any other value leaves all three paths empty, and the method does
        /// nothing. There is no try block, so a shell failure reaches the caller.
        /// </summary>
        private void GetIconImage(string num)
        {
            
            // Empty defaults make an unknown row number, and any blank path box, skip its icon
            // step.
            string path_1 = "";
            string path_2 = "";
            string path_3 = "";

            // Row 1 reads the three path boxes of slots 11, 12 and 13, in column order.
            if (num == "1") { path_1 = PathLaunchApp11.Text; path_2 = PathLaunchApp12.Text; path_3 = PathLaunchApp13.Text; }
            if (num == "2") { path_1 = PathLaunchApp21.Text; path_2 = PathLaunchApp22.Text; path_3 = PathLaunchApp23.Text; }
            if (num == "3") { path_1 = PathLaunchApp31.Text; path_2 = PathLaunchApp32.Text; path_3 = PathLaunchApp33.Text; }
            
            // A blank path leaves that slot's current image as it is, rather than clearing it.
            if (path_1.Length > 0)
            {
                // Finds the last ".exe" with a case-sensitive search, so a path written with
                // ".EXE" is never cut.
                int exe = path_1.LastIndexOf(".exe");
                // The cut happens only if text follows ".exe". For "C:\a\b.exe -x" (length 13),
                // exe is 6 and 6 < 9, so it is cut; for "C:\a\b.exe" (length 10), 6 < 6 fails, and
                // the path stays as it is.
                if (0 < exe && exe < path_1.Length - 4)
                {
                    // Keeps everything up to and including ".exe", so for the example above
                    // "C:\a\b.exe" remains.
                    path_1 = path_1.Remove(exe + 4);
                }
                // The %UserDesktop% token in a stored path is replaced with the current user's
                // desktop folder before the shell lookup. Drop stores real paths without this
                // token.
                path_1 = path_1.Replace("%UserDesktop%", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                // This lookup is not guarded by a try block, so a path that no longer exists makes
                // the method throw.
                using (ShellFile LaunchAppThumb = ShellFile.FromFilePath(path_1))
                {
                    // IconOnly, as in Drop, so the rebuilt images match the icons set when the
                    // file was dropped.
                    LaunchAppThumb.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;

                    // The first column's image is chosen by the same row number that picked
                    // path_1.
                    if (num == "1"){ImgLauncher11.Source = LaunchAppThumb.Thumbnail.BitmapSource;}
                    else if (num == "2") { ImgLauncher21.Source = LaunchAppThumb.Thumbnail.BitmapSource; }
                    else if (num == "3") { ImgLauncher31.Source = LaunchAppThumb.Thumbnail.BitmapSource; }
                }
            }
            // Second column, same steps as the first: cut any text after .exe, replace the desktop
            // token, load the icon.
            if (path_2.Length > 0)
            {
                int exe = path_2.LastIndexOf(".exe");
                if (0 < exe && exe < path_2.Length - 4)
                {
                    path_2 = path_2.Remove(exe + 4);
                }
                path_2 = path_2.Replace("%UserDesktop%", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                using (ShellFile LaunchAppThumb = ShellFile.FromFilePath(path_2))
                {
                    LaunchAppThumb.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;

                    if (num == "1") { ImgLauncher12.Source = LaunchAppThumb.Thumbnail.BitmapSource; }
                    else if (num == "2") { ImgLauncher22.Source = LaunchAppThumb.Thumbnail.BitmapSource; }
                    else if (num == "3") { ImgLauncher32.Source = LaunchAppThumb.Thumbnail.BitmapSource; }
                }
            }
            // Third column, same steps again.
            if (path_3.Length > 0)
            {
                int exe = path_3.LastIndexOf(".exe");
                if (0 < exe && exe < path_3.Length - 4)
                {
                    path_3 = path_3.Remove(exe + 4);
                }
                path_3 = path_3.Replace("%UserDesktop%", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                using (ShellFile LaunchAppThumb = ShellFile.FromFilePath(path_3))
                {
                    LaunchAppThumb.Thumbnail.FormatOption = ShellThumbnailFormatOption.IconOnly;

                    if (num == "1") { ImgLauncher13.Source = LaunchAppThumb.Thumbnail.BitmapSource; }
                    else if (num == "2") { ImgLauncher23.Source = LaunchAppThumb.Thumbnail.BitmapSource; }
                    else if (num == "3") { ImgLauncher33.Source = LaunchAppThumb.Thumbnail.BitmapSource; }
                }
            }
        }
        //=============================================================================================================================クリアボタン（土台設定ページ）
        private void ChkLaunchApp11_enable_Checked(object sender, RoutedEventArgs e)
        {
            // When the slot's enable switch is on, this locks the slot's option switch, name, path
            // and browse button. The clear button and the container are not disabled, so the slot
            // can still be cleared.
            if (ChkLaunchApp11_enable.IsOn)
            {
                // Only these four inputs are locked; the icon image stays enabled.
                ChkLaunchApp11.IsEnabled = false;
                NameLaunchApp11.IsEnabled = false;
                PathLaunchApp11.IsEnabled = false;
                BtnLaunchApp11.IsEnabled = false;   
            }
            else if (!ChkLaunchApp11_enable.IsOn)
            {
                // The off branch also enables the container and the icon, which the on branch
                // never disables.
                LaunchApp11.IsEnabled = true;
                ChkLaunchApp11.IsEnabled = true;
                NameLaunchApp11.IsEnabled = true;
                ImgLauncher11.IsEnabled = true;
                PathLaunchApp11.IsEnabled = true;
                BtnLaunchApp11.IsEnabled = true;
            }
        }
        /// <summary>
        /// Slot 12 version: on locks the four inputs, off enables the container, the icon and the
        /// inputs.
        /// </summary>
        private void ChkLaunchApp12_enable_Checked(object sender, RoutedEventArgs e)
        {
            // The else-if test below is always true when this test fails.
            if (ChkLaunchApp12_enable.IsOn)
            {
                ChkLaunchApp12.IsEnabled = false;
                NameLaunchApp12.IsEnabled = false;
                PathLaunchApp12.IsEnabled = false;
                BtnLaunchApp12.IsEnabled = false;   
            }
            else if (!ChkLaunchApp12_enable.IsOn)
            {
                LaunchApp12.IsEnabled = true;
                ChkLaunchApp12.IsEnabled = true;
                NameLaunchApp12.IsEnabled = true;
                ImgLauncher12.IsEnabled = true;
                PathLaunchApp12.IsEnabled = true;
                BtnLaunchApp12.IsEnabled = true;
            }
        }
        /// <summary>
        /// Slot 13 version, same four inputs locked.
        /// </summary>
        private void ChkLaunchApp13_enable_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp13_enable.IsOn)
            {
                ChkLaunchApp13.IsEnabled = false;
                NameLaunchApp13.IsEnabled = false;
                PathLaunchApp13.IsEnabled = false;
                BtnLaunchApp13.IsEnabled = false;
     
            }
            else if (!ChkLaunchApp13_enable.IsOn)
            {
                LaunchApp13.IsEnabled = true;
                ChkLaunchApp13.IsEnabled = true;
                NameLaunchApp13.IsEnabled = true;
                ImgLauncher13.IsEnabled = true;
                PathLaunchApp13.IsEnabled = true;
                BtnLaunchApp13.IsEnabled = true;
            }
        }
        /// <summary>
        /// Slot 21 version.
        /// </summary>
        private void ChkLaunchApp21_enable_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp21_enable.IsOn)
            {
                ChkLaunchApp21.IsEnabled = false;
                NameLaunchApp21.IsEnabled = false;
                PathLaunchApp21.IsEnabled = false;
                BtnLaunchApp21.IsEnabled = false;   
            }
            else if (!ChkLaunchApp21_enable.IsOn)
            {
                LaunchApp21.IsEnabled = true;
                ChkLaunchApp21.IsEnabled = true;
                NameLaunchApp21.IsEnabled = true;
                ImgLauncher21.IsEnabled = true;
                PathLaunchApp21.IsEnabled = true;
                BtnLaunchApp21.IsEnabled = true;
            }
        }
        /// <summary>
        /// Slot 22 version.
        /// </summary>
        private void ChkLaunchApp22_enable_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp22_enable.IsOn)
            {
                ChkLaunchApp22.IsEnabled = false;
                NameLaunchApp22.IsEnabled = false;
                PathLaunchApp22.IsEnabled = false;
                BtnLaunchApp22.IsEnabled = false;   
            }
            else if (!ChkLaunchApp22_enable.IsOn)
            {
                LaunchApp22.IsEnabled = true;
                ChkLaunchApp22.IsEnabled = true;
                NameLaunchApp22.IsEnabled = true;
                ImgLauncher22.IsEnabled = true;
                PathLaunchApp22.IsEnabled = true;
                BtnLaunchApp22.IsEnabled = true;
            }
        }
        /// <summary>
        /// Slot 23 version.
        /// </summary>
        private void ChkLaunchApp23_enable_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp23_enable.IsOn)
            {
                ChkLaunchApp23.IsEnabled = false;
                NameLaunchApp23.IsEnabled = false;
                PathLaunchApp23.IsEnabled = false;
                BtnLaunchApp23.IsEnabled = false;
            }
            else if (!ChkLaunchApp23_enable.IsOn)
            {
                LaunchApp23.IsEnabled = true;
                ChkLaunchApp23.IsEnabled = true;
                NameLaunchApp23.IsEnabled = true;
                ImgLauncher23.IsEnabled = true;
                PathLaunchApp23.IsEnabled = true;
                BtnLaunchApp23.IsEnabled = true;
            }
        }
        /// <summary>
        /// Slot 31 version.
        /// </summary>
        private void ChkLaunchApp31_enable_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp31_enable.IsOn)
            {
                ChkLaunchApp31.IsEnabled = false;
                NameLaunchApp31.IsEnabled = false;
                PathLaunchApp31.IsEnabled = false;
                BtnLaunchApp31.IsEnabled = false;
            }
            else if (!ChkLaunchApp31_enable.IsOn)
            {
                LaunchApp31.IsEnabled = true;
                ChkLaunchApp31.IsEnabled = true;
                NameLaunchApp31.IsEnabled = true;
                ImgLauncher31.IsEnabled = true;
                PathLaunchApp31.IsEnabled = true;
                BtnLaunchApp31.IsEnabled = true;
            }
        }
        /// <summary>
        /// Slot 32 version.
        /// </summary>
        private void ChkLaunchApp32_enable_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp32_enable.IsOn)
            {
                ChkLaunchApp32.IsEnabled = false;
                NameLaunchApp32.IsEnabled = false;
                PathLaunchApp32.IsEnabled = false;
                BtnLaunchApp32.IsEnabled = false;
            }
            else if (!ChkLaunchApp32_enable.IsOn)
            {
                LaunchApp32.IsEnabled = true;
                ChkLaunchApp32.IsEnabled = true;
                NameLaunchApp32.IsEnabled = true;
                ImgLauncher32.IsEnabled = true;
                PathLaunchApp32.IsEnabled = true;
                BtnLaunchApp32.IsEnabled = true;
            }
        }
        /// <summary>
        /// Slot 33 version.
        /// </summary>
        private void ChkLaunchApp33_enable_Checked(object sender, RoutedEventArgs e)
        {
            if (ChkLaunchApp33_enable.IsOn)
            {
                ChkLaunchApp33.IsEnabled = false;
                NameLaunchApp33.IsEnabled = false;
                // Unlike the other eight handlers, slot 33 also disables its icon image while the
                // switch is on.
                ImgLauncher33.IsEnabled = false;
                PathLaunchApp33.IsEnabled = false;
                BtnLaunchApp33.IsEnabled = false;
            }
            else if (!ChkLaunchApp33_enable.IsOn)
            {
                // Turning it off enables the container, the icon and all four inputs again.
                LaunchApp33.IsEnabled = true;
                ChkLaunchApp33.IsEnabled = true;
                NameLaunchApp33.IsEnabled = true;
                ImgLauncher33.IsEnabled = true;
                PathLaunchApp33.IsEnabled = true;
                BtnLaunchApp33.IsEnabled = true;
            }
        }
        /// <summary>
        /// Empties slot 11: name, path, the option switch, the enable switch and the icon. After
        /// this, GetIconImage skips the slot because its path is empty.
        /// </summary>
        private void BtnLaunchApp11_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp11.Text = ""; PathLaunchApp11.Text = ""; ChkLaunchApp11.IsOn = false;
            // The enable switch is turned off here, just as a new drop does.
            ChkLaunchApp11_enable.IsOn = false;
            // A null source leaves the image empty instead of showing an old icon.
            ImgLauncher11.Source = null;
        }
        /// <summary>
        /// Slot 12: same full reset.
        /// </summary>
        private void BtnLaunchApp12_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp12.Text = ""; PathLaunchApp12.Text = "";  ChkLaunchApp12.IsOn = false;
            ChkLaunchApp12_enable.IsOn = false;
            ImgLauncher12.Source = null;
        }
        /// <summary>
        /// Slot 13: same full reset.
        /// </summary>
        private void BtnLaunchApp13_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp13.Text = ""; PathLaunchApp13.Text = ""; ChkLaunchApp13.IsOn = false;
            ChkLaunchApp13_enable.IsOn = false;
            ImgLauncher13.Source = null;
        }
        /// <summary>
        /// Slot 21: same full reset.
        /// </summary>
        private void BtnLaunchApp21_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp21.Text = ""; PathLaunchApp21.Text = ""; ChkLaunchApp21.IsOn = false;
            ChkLaunchApp21_enable.IsOn = false;
            ImgLauncher21.Source = null;
        }
        /// <summary>
        /// Slot 22: same full reset.
        /// </summary>
        private void BtnLaunchApp22_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp22.Text = ""; PathLaunchApp22.Text = "";  ChkLaunchApp22.IsOn = false;
            ChkLaunchApp22_enable.IsOn = false;
            ImgLauncher22.Source = null;
        }
        /// <summary>
        /// Slot 23: same full reset.
        /// </summary>
        private void BtnLaunchApp23_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp23.Text = ""; PathLaunchApp23.Text = ""; ChkLaunchApp23.IsOn = false;
            ChkLaunchApp23_enable.IsOn = false;
            ImgLauncher23.Source = null;
        }
        /// <summary>
        /// Slot 31: same full reset.
        /// </summary>
        private void BtnLaunchApp31_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp31.Text = "";PathLaunchApp31.Text = "";  ChkLaunchApp31.IsOn = false;
            ChkLaunchApp31_enable.IsOn = false;
            ImgLauncher31.Source = null;
        }
        /// <summary>
        /// Slot 32: same full reset.
        /// </summary>
        private void BtnLaunchApp32_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp32.Text = ""; PathLaunchApp32.Text = ""; ChkLaunchApp32.IsOn = false;
            ChkLaunchApp32_enable.IsOn = false;
            ImgLauncher32.Source = null;
        }
        /// <summary>
        /// Slot 33: same full reset.
        /// </summary>
        private void BtnLaunchApp33_clear_Click(object sender, RoutedEventArgs e)
        {
            NameLaunchApp33.Text = ""; PathLaunchApp33.Text = "";  ChkLaunchApp33.IsOn = false;
            ChkLaunchApp33_enable.IsOn = false;
            ImgLauncher33.Source = null;
        }
        // 終了 =============================================================================================================================================

        #endregion ドラッグアンドドロップ

    }
}
