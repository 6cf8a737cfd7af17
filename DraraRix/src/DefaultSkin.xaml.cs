/*
 * Supplies event handlers for a shared window template. Dragging and minimizing act on the Window
 * that the clicked element was templated into, found through TemplatedParent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace DraraRix
{
    /// <summary>
    /// Interaction logic for DefaultSkin.xaml
    /// </summary>
    public partial class DefaultSkin : ResourceDictionary
    {
        public DefaultSkin()
        {
            InitializeComponent();
        }

        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            // The cast assumes the sender sits directly in a Window's control template; any other
            // templated parent makes it throw.
            Window window = (Window)((FrameworkElement)sender).TemplatedParent;
            window.DragMove();
        }

        private void OnMinimize(object sender, RoutedEventArgs e)
        {
            Window window = (Window)((FrameworkElement)sender).TemplatedParent;
            window.WindowState = WindowState.Minimized;
        }
    }

}
