/*
 * Builds an error window with one row per exception in the chain, from the outermost down through
 * each InnerException, each row holding a hex code and the message. The top exception's message
 * fills the description.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using VtapiClr;

namespace DraraRix
{
    /// <summary>
    /// One row of the details list: the code as display text plus the message.
    /// </summary>
    public class ErrorRecord
    {
        private String _code;
        private String _text;

        public String Code
        {
            get
            {
                return _code;
            }

            set
            {
                _code = value;
            }
        }

        public String Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        public ErrorRecord( String code, String text )
        {
            _code = code;
            _text = text;
        }
    }

    public class ErrorData : ObservableCollection<ErrorRecord>
    {
        public ErrorData()
        {
        }
    }

    /// <summary>
    /// Interaction logic for ErrorDialog.xaml
    /// </summary>
    public partial class ErrorDialog : Window
    {
        private Exception _exception;

        public ErrorDialog( Exception e )
        {
            // Any failure while filling the dialog is swallowed, leaving the window with whatever
            // was added so far.
            try
            {
                _exception = e;              
                InitializeComponent();

                // Reuses the ErrorData the list is already bound to, so rows added here appear
                // through ObservableCollection change notifications.
                ErrorData details = ErrorDetails.ItemsSource as ErrorData;

                for (Exception ex = _exception; ex != null; ex = ex.InnerException)
                {
                    Object code = null;
                    if (ex.Data.Contains("ERRCODE"))
                    {
                        code = ex.Data["ERRCODE"];
                    }
                    // Without an ERRCODE entry the code becomes UInt32.MaxValue, shown as
                    // FFFFFFFF; a stored 0x80004005 would show as 80004005.
                    if (code == null)
                    {
                        code = UInt32.MaxValue;
                    }
                    details.Add(new ErrorRecord(((uint)code).ToString("X"), ex.Message));
                }

                ErrorDesc.Text = _exception.Message;
            }   
            catch (Exception)
            {
            }
        }

        private void OnClose( object sender, RoutedEventArgs e )
        {
            this.Close();
        }
    }
}
