using System.Windows;

namespace LordeRa
{
    /// <summary>
    /// AdminControl.xaml の相互作用ロジック: PIN 未設定のときはマスター PIN で設定を開く
    /// </summary>
    public partial class AdminControl : Window
    {
        public AdminControl()
        {
            InitializeComponent();
        }

        protected virtual bool IsAccepted(string pin)
        {
            return pin == SettingWindow.masterPIN;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            if (PIN.Password.Length == 0)
            {
                Message.Text = "Please enter the PIN.";
                return;
            }
            if (!IsAccepted(PIN.Password))
            {
                Message.Text = "The PIN is incorrect.";
                PIN.Clear();
                return;
            }
            DialogResult = true;
        }
    }

    /// <summary>
    /// PIN 設定済みのとき: SHL.dat の Admin2 かマスター PIN で設定を開く
    /// </summary>
    public class AdminControl2 : AdminControl
    {
        protected override bool IsAccepted(string pin)
        {
            return pin == SettingWindow.GetValueString("SETTINGS", "Admin2", SettingWindow.pwfile) || base.IsAccepted(pin);
        }
    }
}
