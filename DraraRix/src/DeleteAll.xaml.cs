/*
 * Confirmation dialog for deleting everything: Delete sets DialogResult true and Cancel sets it
 * false, which closes a window shown with ShowDialog and returns that value.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DraraRix
{
    /// <summary>
    /// Interaction logic for DeleteAll.xaml
    /// </summary>
    public partial class DeleteAll : Window
    {
        /// <summary>
        /// Only stored and handed back through isElevationRequired; the dialog itself does not act
        /// on it.
        /// </summary>
        private Boolean _elevate;

        public Boolean isElevationRequired
        {
            get { return _elevate; }
        }

        public DeleteAll(Boolean elevate)
        {
            _elevate = elevate;
            InitializeComponent();
        }

        private void OnDelete(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
