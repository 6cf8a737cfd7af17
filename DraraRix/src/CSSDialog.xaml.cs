/*
 * Shows a dialog whose title, heading, body and checkbox label all come from the caller. It
 * reports through runCSSEnrollment whether the checkbox was still ticked when OnClose ran, and its
 * link opens help through the CssApi it was given.
 */
using System;
using System.Media;
using System.Windows;
using System.Windows.Controls;

namespace DraraRix
{
    /// <summary>
    /// Interaction logic for CSSDialog.xaml
    /// </summary>
    /// 
    public partial class CSSDialog : Window
    {
        private CssApi _css;
        private bool _runCSSEnrollment = false;

        internal CSSDialog(CssApi css, String subtitle, String title, String text, String checkbox)
        {
            _css = css;
            InitializeComponent();
            cssLink.Click += new RoutedEventHandler(delegate(object d, RoutedEventArgs e) { OnCSSLink(); });
            Window.Title = title;
            cssTitle.Text = subtitle;
            cssText.Text = text;
            cssCheckbox.Content = checkbox;
            // The box starts ticked and the flag starts true, so the result stays true unless
            // OnClose finds the box cleared.
            cssCheckbox.IsChecked = true;
            _runCSSEnrollment = true;
        }

        public bool runCSSEnrollment
        {
            get { return _runCSSEnrollment; }
        }

        private void OnCSSLink()
        {
            _css.ShowCSSHelp();
            return;
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; both false and the indeterminate null state count as
            // declining.
            if( ( cssCheckbox.IsChecked == false ) || cssCheckbox.IsChecked == null )
            {
                _runCSSEnrollment = false;
            }
            Close();
        }
    }
}
