using System.Windows;

namespace LordeRa
{
    /// <summary>
    /// MsgDialog.xaml の相互作用ロジック: OK で true、Cancel で false を返す
    /// </summary>
    public partial class MsgDialog : Window
    {
        public MsgDialog()
        {
            InitializeComponent();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
