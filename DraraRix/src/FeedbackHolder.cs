using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DraraRix
{
    /// <summary>
    /// A CheckBox used as an image holder. Enrollment toggles IsChecked with the capture LEDs and
    /// puts feedback images into Source, which its template binds to.
    /// </summary>
    class FeedbackHolder : CheckBox
    {
        // Register the Source dependency property.
        public static readonly DependencyProperty SourceProperty = 
                                DependencyProperty.Register("Source", 
                                typeof(ImageSource), typeof(FeedbackHolder));

        /// <summary>
        /// Local Source Property.  Really just a helper function to get the actual dependency property.
        /// </summary>
        public ImageSource Source
        {
            // Reads through the dependency property, so values from bindings and styles are
            // returned.
            get
            {
                return this.GetValue(SourceProperty) as ImageSource;
            }
            set
            {
                this.SetValue(SourceProperty, value);
            }
        }
    }
}
