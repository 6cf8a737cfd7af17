using System;
using System.Windows.Markup;

namespace DraraRix
{
    /// <summary>
    /// A string resource declared in XAML with its text as content. App.GetString casts it to
    /// string.
    /// </summary>
    [ContentProperty("Text")]
    public class ResourceString
    {
        public string Text { get; set; }

        public static explicit operator string(ResourceString r)
        {
            return r.Text;
        }
    }
}
