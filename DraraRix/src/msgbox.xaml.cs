/*
 * Shows a standard message box from behind a modal MsgBox window owned by the given window. Each
 * Show overload fills in defaults and calls ShowInternal, which stores the arguments, arms a
 * one-shot flag and blocks in ShowDialog. The first activation then queues MessageBox.Show on the
 * dispatcher, saves its answer and closes the window, so ShowDialog returns and ShowInternal hands
 * back that answer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace DraraRix
{
	public partial class MsgBox : Window
	{
		private string _text;
		private string _caption;
		private MessageBoxButton _button;
		private MessageBoxImage _icon;
		private MessageBoxResult _defaultResult;
		private MessageBoxResult _result;
		/// <summary>
		/// Set only by ShowInternal and cleared on the first activation, so focus coming back to
		/// this window after the message box closes does not open a second one.
		/// </summary>
		private bool _shouldPopup;
		private Dispatcher _dispatcher;

		// 1. constructor.-----------------------------+
		public MsgBox(Window owner) {
			this.Owner = owner;
			InitializeComponent();
		}//1. /constructor.---------------------------+

		// 1. method.-----------------------------+
		
		// 1. internal show method.-----------------------------+
		private MessageBoxResult ShowInternal(string text, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) {
			_text = text;
			_caption = caption;
			_button = button;
			_icon = icon;
			_defaultResult = defaultResult;
			// Captured here so OnActivated can queue the message box on the dispatcher of the
			// thread that calls ShowDialog.
			_dispatcher = Dispatcher.CurrentDispatcher;
			_shouldPopup = true;
			ShowDialog();
			return _result;
		}// 1. /internal show method.----------------------------+


		// 1. Open internal messagebox.-----------------------------+
		protected override void OnActivated(EventArgs e) {
			base.OnActivated(e);
			if (_shouldPopup) {
				_shouldPopup = false;
				// BeginInvoke defers the message box until OnActivated has returned, rather than
				// opening it inside the activation handler.
				_dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback( delegate(object o) {
					_result = MessageBox.Show(_text, _caption, _button, _icon, _defaultResult);
					Close();
					return null;
				} ), null);
			}
		}// 1. /Open internal messagebox.----------------------------+

		// 1. public messagebox show metod.-----------------------------+
		new public MessageBoxResult Show(string text) {
			// The shorter overloads default to an empty caption, an OK button, no icon and
			// MessageBoxResult.None as the default result.
			return ShowInternal(text, "", MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
		}
		public MessageBoxResult Show(string text, string caption) {
			return ShowInternal(text, caption, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
		}
		public MessageBoxResult Show(string text, string caption, MessageBoxButton button) {
			return ShowInternal(text, caption, button, MessageBoxImage.None, MessageBoxResult.None);
		}
		public MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon) {
			return ShowInternal(text, caption, button, icon, MessageBoxResult.None);
		}
		public MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) {
			return ShowInternal(text, caption, button, icon, defaultResult);
		}//1. /public messagebox show metod.------------------------+
		//1. /method.------------------------+

	}
}
