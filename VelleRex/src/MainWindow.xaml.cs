using System;
using System.Windows;
using ObberaControlLibrary;

namespace VelleRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : ObberaWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        ///<summary>
        ///Updates the progress bar and the status text. The window is shown if
        ///it is not visible yet and closed when 100 percent are reached.
        ///</summary>
        public void UpdateProgress(double percent, string message)
        {
            // Progress must never go backwards; an equal value is accepted.
            if (progressBar.Value > percent)
                throw new Exception(NonTranslatableResources.Error_Wrong_ProgressBar_Value);

            // Show the window if it is not visible yet

            if (!this.IsVisible)
                this.Show();

            progressBar.Value = percent;
            statusLabel.Content = message;

            // Only exactly 100 requests closing.
            if (100d == percent)
                this.Close();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Closing is always cancelled, so the window stays until Application.Shutdown; each
            // close request still raises Closing, which App uses to cancel the worker.
            e.Cancel = true;
        }
    }
}
