/*
 * Shows confirmation prompts in turn and runs the callback only after every prompt is accepted;
 * declining any prompt ends the chain silently.
 */
using Galbenia.Windows.Common;

namespace CarpaClient.Tray {
	public class MultiConfirmFrame {

		private AfterConfirm after;
		private string[] tips;
		private int index = 0;

		public static void Run(string[] tips, AfterConfirm after) {
			new MultiConfirmFrame() {
				after = after,
				tips = tips
			}.Loop();
		}
		public static void Run(string tips, AfterConfirm after) {
			Run(new string[] { tips }, after);
		}
		private void Loop() {
			if (index < tips.Length) MessageBox.Confirm(tips[index], LoopFunc);
			else after();
		}
		/// <summary>
		/// An empty array calls after at once.
		/// </summary>
		private void LoopFunc(bool ok) {
			index++;
			if (ok) {
				Loop();
			}
		}

	}
}
