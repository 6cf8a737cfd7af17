/*
 * Shows the license in a read-only rich text box, loaded from the locale-specific license.rtf path
 * returned by App.GetAvailableLocale. The user can page through it, print it, accept or cancel;
 * Accept and Cancel set DialogResult to true and false respectively.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.IO;

namespace DraraRix
{
    /// <summary>
    /// Interaction logic for Eula.xaml
    /// </summary>
    public partial class Eula : Window
    {
        public Eula()
        {
            InitializeComponent();
            LoadFile( App.GetAvailableLocale( "license.rtf" ), licenseText );
            licenseText.IsReadOnly = true;
        }

        /// <summary>
        /// Chooses the format from the extension without regard to case: .xaml loads as XAML, .rtf
        /// as RTF, and anything else as plain text, so license.RTF loads as RTF.
        /// </summary>
        static void LoadFile(string filename, RichTextBox richTextBox)
        {
            // Throw exception if file name is null or empty.
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException();

            // Throw exception if file doesn't exist.
            if (!File.Exists(filename))
                throw new FileNotFoundException();

            // Open file and create a TextRange around RichTextBox's contents.
            using (FileStream fileStream = File.OpenRead(filename))
            {
                // The range spans ContentStart to ContentEnd, so Load replaces everything already
                // in the document.
                TextRange range = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
                // Default to Text.
                string type = DataFormats.Text;

                // Switch types.
                string extension = Path.GetExtension(filename);

                if (String.Compare(extension, ".xaml", true) == 0)
                {
                    type = DataFormats.Xaml;
                }
                else if (String.Compare(extension, ".rtf", true) == 0)
                {
                    type = DataFormats.Rtf;
                }

                // Load stream into TextRange.
                range.Load(fileStream, type);
            }
        }

        private void OnAccept(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// Only PageUp and PageDown are handled; other keys are ignored here.
        /// </summary>
        private void OnKeyDown( object sender, KeyEventArgs e )
        {
            if ( e.Key == Key.PageUp )
            {
                licenseText.PageUp();
            }
            else if ( e.Key == Key.PageDown )
            {
                licenseText.PageDown();
            }
        }

        private void OnPrint( object sender, RoutedEventArgs e )
        {
            try
            {
                // The buttons are disabled and a wait cursor shown while printing; the finally
                // block restores both even when the print dialog or printing throws.
                buttonsGrid.IsEnabled = false;
                Mouse.OverrideCursor = Cursors.Wait;

                PrintDialog printDialog = new PrintDialog();
                if ( printDialog.ShowDialog() == true )
                {
                    // Prints the document's own paginator with an empty job description.
                    printDialog.PrintDocument( ((IDocumentPaginatorSource)licenseText.Document).DocumentPaginator, "" );
                }
            }
            finally
            {
                buttonsGrid.IsEnabled = true;
                Mouse.OverrideCursor = null;
            }
        }


        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
