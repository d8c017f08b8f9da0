using Galbenia.Windows.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient
{
	/// <summary>
	/// 提示框：框架的 MessageBox(关闭后回调)，另可带标题(caption)；框架的提示框不显示标题。
	/// </summary>
	public static class GraspMessageBox
	{
		public static void Show(string text)
		{
			MessageBox.Show(text);
		}

		public static void Show(string text, MessageBoxShowClosedHandler onClosed)
		{
			MessageBox.Show(text, onClosed);
		}

		public static void Show(string text, int icon, MessageBoxShowClosedHandler onClosed)
		{
			MessageBox.Show(text, onClosed);
		}

		public static void Show(string text, string caption)
		{
			MessageBox.Show(text);
		}

		/// <summary>
		/// 带标题的提示框，关闭后回调(框架的提示框不显示标题)。
		/// </summary>
		public static void Show(string text, string caption, MessageBoxShowClosedHandler onClosed)
		{
			MessageBox.Show(text, onClosed);
		}

		/// <summary>
		/// 只有确定按钮的提示框，关闭后回调；defaultButtonResult 为 true 时回车即确定(同 Ask)。
		/// </summary>
		public static void Show(string text, string caption, bool defaultButtonResult, MessageBoxShowClosedHandler onClosed)
		{
			MessageBox.Ask(text, new[] { ClientSettings.OkButtonText }, defaultButtonResult, delegate(int result)
			{
				if (onClosed != null) onClosed();
			});
		}

		/// <summary>
		/// 按 button 所选按钮的提示框，关闭后回调(框架的提示框不显示标题)。
		/// </summary>
		public static void Show(string text, string caption, GraspMessageBoxButton button, MessageBoxShowClosedHandler onClosed)
		{
			MessageBox.Show(text, onClosed);
		}

		public static void Confirm(string text, MessageBoxConfirmClosedHandler onClosed)
		{
			MessageBox.Confirm(text, onClosed);
		}

		public static void Confirm(string text, string caption, MessageBoxConfirmClosedHandler onClosed)
		{
			MessageBox.Confirm(text, onClosed);
		}

		public static void ConfirmOk(string text, MessageBoxShowClosedHandler onOk)
		{
			MessageBox.ConfirmOk(text, onOk);
		}

		public static void Ask(string text, string[] buttons, MessageBoxAskClosedHandler onClosed)
		{
			MessageBox.Ask(text, buttons, onClosed);
		}

		public static void Ask(string text, string[] buttons, bool defaultButtonResult, MessageBoxAskClosedHandler onClosed)
		{
			MessageBox.Ask(text, buttons, defaultButtonResult, onClosed);
		}

		/// <summary>
		/// 带标题和类型的询问框：框架的提示框不显示标题和类型；defaultButtonResult 为 true 时回车即第一个按钮(页面传的 defaultButton 都是 0)。
		/// </summary>
		public static void Ask(string text, string caption, string[] buttons, MsgBoxTypeEnum type, int defaultButton, bool defaultButtonResult, MessageBoxAskClosedHandler onClosed)
		{
			MessageBox.Ask(text, buttons, defaultButtonResult, onClosed);
		}

		public static void Prompt(string caption, string text, string value, MessageBoxPromptClosedHandler<string> onOk)
		{
			MessageBox.Prompt(text, value, onOk);
		}

		public static void Prompt(string caption, string text, string value, MessageBoxPromptClosedHandler<string> onOk, bool isFocus, Galbenia.Windows.Controls.CharsKind chars = Galbenia.Windows.Controls.CharsKind.All)
		{
			MessageBox.Prompt(text, value, isFocus, chars, onOk);
		}

		public static void Prompt(string caption, string text, decimal? value, int digits, bool isFocus, MessageBoxPromptClosedHandler<decimal?> onOk)
		{
			MessageBox.Prompt(text, value, digits, isFocus, onOk);
		}

		/// <summary>
		/// The number prompt with a kind of characters allowed. With returnOnCancel a cancel gives
		/// onOk -1000000000, the value the callers test for backing out; without it a cancel does
		/// nothing.
		/// </summary>
		public static void Prompt(string caption, string text, decimal? value, int digits, bool isFocus, MessageBoxPromptClosedHandler<decimal?> onOk, bool returnOnCancel, Galbenia.Windows.Controls.CharsKind chars)
		{
			MessageBox.Prompt(text, value, digits, isFocus, chars, returnOnCancel ? -1000000000M : (decimal?)null, onOk);
		}
	}

	/// <summary>
	/// 提示框的按钮：OK 只有确定按钮。
	/// </summary>
	public enum GraspMessageBoxButton
	{
		OK,
	}
}
