/*
 * Modal wait dialog that runs a caller's job on a BackgroundWorker. Wait attaches the job and
 * completion callback, starts the worker with the parameter and blocks in ShowDialog. OnFinish
 * runs the callback, stores the worker's result and closes the dialog; GetResult then returns that
 * stored value.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace DraraRix
{
    /// <summary>
    /// Interaction logic for WaitWindow.xaml
    /// </summary>
    public partial class WaitWindow : Window
    {
        private BackgroundWorker _backgroundWorker;
        private RunWorkerCompletedEventHandler _finish;
        private object _resultData;

        public WaitWindow()
        {
            InitializeComponent();
            _backgroundWorker = new BackgroundWorker();
        }

        private void OnFinish(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completion can arrive before ShowDialog has shown the window, so this waits for it
            // to become visible before closing.
            while (this.Visibility != Visibility.Visible)
            {
                System.Threading.Thread.Sleep(100);
            }
            try
            {
                _finish.DynamicInvoke(sender, e);
                _resultData = e.Result;
            }
            catch (Exception)
            {
            }
            Close();
        }

        public void Wait(DoWorkEventHandler worker, RunWorkerCompletedEventHandler finish, object param)
        {
            this._backgroundWorker.DoWork += worker;
            this._finish = finish;
            this._backgroundWorker.RunWorkerCompleted += OnFinish;
            this._backgroundWorker.RunWorkerAsync(param);
            ShowDialog();
        }

        public object GetResult()
        {
            return (this._resultData);
        }
    }
}
