/*
 * Tab control that consumes Home, End and Ctrl+Tab during preview, so the base TabControl's
 * keyboard tab switching never sees them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DraraRix
{
	public class CustomTabControl : System.Windows.Controls.TabControl
	{
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			if (this.Items.Count == 0) return;

			switch (e.Key)
			{
				case Key.Home:
					{
						e.Handled = true;
						break;
					}
				case Key.End:
					{
						e.Handled = true;
						break;
					}
				case Key.Tab:
					{
						if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
						{
							e.Handled = true;
						}
						break;
					}
			}

			// Only unconsumed keys reach the base handler.
			if (!e.Handled) base.OnPreviewKeyDown(e);
		}
	}
}
