using System.Windows;

namespace LordeRa
{
    /// <summary>
    /// PIN_Change.xaml の相互作用ロジック: 新しい PIN を SHL.dat の Admin2 に保存する
    /// </summary>
    public partial class PIN_Change : Window
    {
        public PIN_Change()
        {
            InitializeComponent();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            if (NewPIN.Password.Length == 0)
            {
                Message.Text = "Please enter a PIN.";
                return;
            }
            if (NewPIN.Password != NewPIN2.Password)
            {
                Message.Text = "The two PINs differ.";
                return;
            }
            if (!SettingWindow.WriteValueString("SETTINGS", "Admin2", NewPIN.Password, SettingWindow.pwfile))
            {
                Message.Text = "The PIN could not be saved.";
                return;
            }
            DialogResult = true;
        }
    }
}
