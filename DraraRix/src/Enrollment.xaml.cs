/*
 * Runs one fingerprint enrollment for a chosen finger in a modal window. Enroll starts a
 * background worker that calls User.AddFinger, while callbacks raised through User.OnGuiEvent
 * drive the feedback image, text and progress bar. When that worker ends without error, OnFinish
 * starts a second worker that may add the finger to PBA under policy, waits for it behind a
 * WaitWindow, and closes. Closing early sets a cancel flag that the next callback turns into a
 * cancel request, then waits for the enrollment worker to signal. Two ManualResetEvents coordinate
 * these threads with the UI and with HasAddedFingerToPba.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using System.ComponentModel;

using VtapiClr;


namespace DraraRix
{
    /// <summary>
    /// Interaction logic for Enrollment.xaml
    /// </summary>
    /// 
    public partial class Enrollment : Window, INotifyPropertyChanged
    {
        private BioFrame _vtapi;
        private BackgroundWorker _backgroundWorker;
        private bool _success;
        /// <summary>
        /// Finger index passed to Enroll; it selects the hand picture and marker and is reused for
        /// the PBA add.
        /// </summary>
        private int _index;
        /// <summary>
        /// Checked by OnGuiEvent on each callback; once true, every further callback is answered
        /// with a cancel request.
        /// </summary>
        private bool _cancel;
        private Exception _error;
        private User _user;
        private bool _addedToPBA;
        /// <summary>
        /// Becomes true once AddFinger has returned or thrown; OnClosing waits on _enrollDone only
        /// while this is still false.
        /// </summary>
        private bool _callbackFinished;
        /// <summary>
        /// Stays null until a successful enrollment reaches OnFinish, which lets
        /// HasAddedFingerToPba answer false without blocking when no PBA task was started.
        /// </summary>
        private ManualResetEvent _pbaTaskDone;
        private ManualResetEvent _enrollDone;

        public Enrollment(BioFrame vtapi)
        {
            InitializeComponent();
            _vtapi = vtapi;
            _enrollDone = new ManualResetEvent( false );
            _callbackFinished = false;
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            OnPropertyChanged( new PropertyChangedEventArgs( "ScanIstructions" ) );
        }
        /// <summary>
        /// Returns the put-finger text for area sensors and the swipe text otherwise; it is empty
        /// when no BioFrame was given.
        /// </summary>
        public string ScanIstructions
        {
            get
            {
                string instructions = "";
                if ( _vtapi != null )
                {
                    if ( _vtapi.isAreaSensor )
                    {
                        instructions = App.GetString( "ScanPut" );
                    }
                    else
                    {
                        instructions = App.GetString("ScanSwipe");
                    }
                }
                return instructions;
            }
        }
        public Boolean HasAddedFingerToPba
        {
            get
            {
                if ( _pbaTaskDone == null )
                {
                    return false;
                }
                else
                {
                    // Blocks the caller until the PBA worker has set the event, so the flag
                    // returned is final.
                    _pbaTaskDone.WaitOne();
                    return _addedToPBA;
                }
            }
        }

        private void OnGuiEvent(CallbackData pCallbackData)
        {
            // After cancellation the callback only passes the cancel request back and skips all UI
            // updates.
            if (_cancel)
            {
                pCallbackData.SetCancelRequest();
                return;
            }

            int id = (int)pCallbackData.mdwMessage;

            CallbackType type = (CallbackType)id;
            switch (type)
            {
                case CallbackType.BIO_API_OperationStarted:
                case CallbackType.BIO_API_CaptureLedsOff:
                    feedbackImage.IsChecked = false;
                    progressBar.Value = 0;
                break;

                case CallbackType.BIO_API_CaptureLedsOn:
                    feedbackImage.IsChecked = true;
                    break;

                case CallbackType.BIO_API_ModuleLoading:
                    // ModuleLoading is looked up under id 32 instead of its own value when the
                    // feedback image and text are fetched.
                    id = 32;
                    break;
                default:
                    break;
            }

            if (id != (int)CallbackType.BIO_API_CaptureShowImage)
            {
                // Any failure while updating feedback is swallowed, so the callback still returns
                // normally.
                try
                {
                    App app = (App)Application.Current;
                    feedbackImage.Source = app.GetFeedbackImage(id);

                    string text = app.GetFeedbackText(id);

                    // An empty text leaves the previous instruction on screen.
                    if (!String.IsNullOrEmpty(text))
                    {
                        swipeText.Text = text;
                    }
                    // Progress comes only with some callbacks; when present it is unboxed as an
                    // int and written to the bar, whose range is 0 to 100.
                    Object cbResult = pCallbackData.GetCallbackData(CallbackDataType.BIO_API_ProgressBarPercent);
                    if (cbResult != null)
                    {
                        progressBar.Value = (int)cbResult;
                    }

                    if (id == (int)CallbackType.BIO_API_CaptureFingerExists)
                    {
                        MessageBox.Show(this, App.GetString("FingerExists"), App.GetString("Caption"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                catch (Exception)
                {
                }

            }

        }

        private void OnEnroll(object sender, DoWorkEventArgs e)
        {
            User user = (User)e.Argument;
            _cancel = false;
            try
            {
                user.AddFinger(_index);
            }
            finally
            {
                // Runs whether AddFinger succeeds or throws: it releases OnClosing's wait, marks
                // the callback phase over, and sets _cancel so any late callback is refused.
                _enrollDone.Set();
                _callbackFinished = true;
                _cancel = true;
            }
            // Reached only on success; the user becomes e.Result, which OnFinish hands to the PBA
            // worker.
            e.Result = user;
        }

        private void OnFinish(object sender, RunWorkerCompletedEventArgs e)
        {
            if( e.Cancelled )
            {
                Close();
                return;
            }
            else if (e.Error != null)
            {
                // The exception is kept so Enroll can rethrow it after ShowDialog returns.
                _callbackFinished = true;
                _error = e.Error;
                Close();
                return;
            }

            else
            {
                _pbaTaskDone = new ManualResetEvent( false );

                // Add the user to PBA database.
                BackgroundWorker pbaBackgroundWorker = new BackgroundWorker();
                pbaBackgroundWorker.DoWork += delegate( object sender2, DoWorkEventArgs e2 )
                {
                    try
                    {
                        _addedToPBA = false;

                        // The policy defaults to 1, so the PBA add runs unless AddNewFingerToPba
                        // is set to some other value.
                        if (App.GetPolicy<int>("AddNewFingerToPba", 1) == 1)
                        {
                            User user = (User)e2.Argument;
                            user.AddPBAFinger(_index);
                            _addedToPBA = true;
                        }
                    }
                    finally
                    {
                        // Set in finally, so the wait below and HasAddedFingerToPba still return
                        // when AddPBAFinger throws.
                        _pbaTaskDone.Set();
                    }
                };
                pbaBackgroundWorker.RunWorkerAsync( e.Result );

                WaitWindow w = new WaitWindow() { Owner = this };
                // Blocks behind a wait window until the PBA task signals; _success is then set
                // whatever the PBA outcome, which callers read separately through
                // HasAddedFingerToPba.
                w.Wait( delegate( object sender2, DoWorkEventArgs e2 ) { _pbaTaskDone.WaitOne(); }, delegate( object sender2, RunWorkerCompletedEventArgs e2 ) { } , null );

                _success = true;
                Close();
                return;
            }
        }


        public void Enroll(User user, int fingerIndex)
        {
            _index = fingerIndex;

            // Indexes below 5 show the right-hand picture, and 5 and above the left.
            if (fingerIndex < 5)
            {
                handImage.Source = App.loadResource<ImageSource>("rsc/rhand.png");
            }
            else
            {
                handImage.Source = App.loadResource<ImageSource>("rsc/lhand.png");
            }

            // Finds the marker named F plus the index, e.g. F7 for index 7; if no such element
            // exists this yields null and the next line throws.
            UIElement fingerpoint = (UIElement)LayoutRoot.FindName("F" + fingerIndex);
            fingerpoint.Visibility = Visibility.Visible;
            
            _backgroundWorker = new BackgroundWorker();
            _user = user;
            _user.OnGuiEvent += OnGuiEvent;

            _backgroundWorker.DoWork += OnEnroll;
            _backgroundWorker.RunWorkerCompleted += OnFinish;
            _backgroundWorker.RunWorkerAsync(user);

            // ShowDialog blocks until the window closes through OnFinish or the user; an
            // enrollment error stored by OnFinish is then rethrown to the caller.
            ShowDialog();
            if( _error != null )
            {
                throw _error;
            }
        }

        public bool GetResult()
        {
            return _success;
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            try
            {
                // Closing before AddFinger has returned sets the cancel flag, then blocks behind a
                // WaitWindow until the worker signals _enrollDone.
                if (!_callbackFinished)
                {
                    _cancel = true;

                    WaitWindow w = new WaitWindow() { Owner = this };
                    w.Wait(delegate(object sender2, DoWorkEventArgs e2) { _enrollDone.WaitOne(); }, delegate(object sender2, RunWorkerCompletedEventArgs e2) { }, null);
                };
            }
            catch (Exception)
            {
            }

            // Detaches the callback handler on every close path, after any wait above.
            _user.OnGuiEvent -= OnGuiEvent;
        }





        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged( PropertyChangedEventArgs e )
        {
            if ( PropertyChanged != null )
            {
                PropertyChanged( this, e );
            }
        }

        #endregion
    }
}
