using System;
using System.Windows;
using VtapiClr;

namespace DraraRix
{
    /// <summary>
    /// The tutorial for a swipe sensor. The library's tutorial runs while the window is open, and each
    /// of its events is shown with its feedback image and text. Closing the window stops it.
    /// </summary>
    public partial class Tutorial : Window
    {
        private LandeLix.BioFrame _bioFrame;
        private ActivityMonitor _activityMonitor;
        private bool _stopped;

        /// <summary>
        /// activityMonitor may be null, as it is for /tutorial. Otherwise each pass result resets it,
        /// so the inactivity timeout does not close the tutorial while it is in use.
        /// </summary>
        public Tutorial(BioFrame vtapi, ActivityMonitor activityMonitor)
        {
            _bioFrame = vtapi.LandeLixBioFrame;
            _activityMonitor = activityMonitor;
            InitializeComponent();
            instructions.Text = App.GetString("ScanSwipe");

            _bioFrame.OnTutorGuiEvent += OnTutorGuiEvent;
            try
            {
                _bioFrame.TutorialStart();
            }
            catch (Exception)
            {
                _bioFrame.OnTutorGuiEvent -= OnTutorGuiEvent;
                throw;
            }
        }

        /// <summary>
        /// Called on a library worker thread. The event's data is read here and shown on the
        /// window's own thread; BeginInvoke does not wait, so TutorialStop cannot block on it.
        /// </summary>
        private void OnTutorGuiEvent(LandeLix.Event evnt, Exception ex)
        {
            if (ex != null)
            {
                Dispatcher.BeginInvoke(new Action(delegate() { if (!_stopped) App.ShowError(this, ex); }));
                return;
            }

            int code = (int)evnt.Message;
            object moduleId = evnt.GetData((uint)CallbackDataType.PropertyModuleId);

            Dispatcher.BeginInvoke(new Action(delegate() { ShowFeedback(code, moduleId); }));
        }

        /// <summary>
        /// A code without a feedback image or text leaves the window as it is.
        /// </summary>
        private void ShowFeedback(int code, object moduleId)
        {
            if (_stopped)
                return;

            if (_activityMonitor != null && (code == (int)CallbackType.PassGood || code == (int)CallbackType.PassPoor))
                _activityMonitor.Reset();

            try
            {
                App app = (App)Application.Current;
                feedbackImage.Source = app.GetFeedbackImage(code);

                string text = app.GetFeedbackText(code);

                // This text takes the module id as its first argument.
                if (code == (int)CallbackType.UserNotRecognised)
                    text = String.Format(text, moduleId);

                if (!String.IsNullOrEmpty(text))
                    feedbackText.Text = text;
            }
            catch (Exception)
            {
            }
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnClosed(object sender, EventArgs e)
        {
            _stopped = true;
            _bioFrame.OnTutorGuiEvent -= OnTutorGuiEvent;
            _bioFrame.TutorialStop();
        }
    }
}
