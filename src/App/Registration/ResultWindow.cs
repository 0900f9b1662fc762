using System.ComponentModel;
using System.Windows;

namespace App.Registration
{
    public sealed partial class ResultWindow : Window
    {
        public ResultWindow()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Nothing opens after this window, so closing it ends the application.
            Application.Current.Shutdown();
        }
    }
}
