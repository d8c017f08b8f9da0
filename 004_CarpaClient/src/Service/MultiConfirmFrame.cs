/*
 * Shows confirmation prompts one after another and runs the callback once every prompt has been
 * accepted. Each prompt waits on the dialog's closed handler before the next one appears.
 * Declining any prompt ends the chain without calling the callback.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Common;

    public class MultiConfirmFrame
    {
        private CarpaClient.Service.AfterConfirm after;
        private string[] tips;
        private int index = 0;

        public static void Run(string[] tips, CarpaClient.Service.AfterConfirm after)
        {
            new MultiConfirmFrame { after = after, tips = tips }.Loop();
        }

        public static void Run(string tips, CarpaClient.Service.AfterConfirm after)
        {
            Run(new string[] { tips }, after);
        }

        private void Loop()
        {
            // An empty tips array skips every dialog and calls after at once.
            if (this.index < this.tips.Length)
            {
                Galbenia.Windows.Common.MessageBox.Confirm(this.tips[this.index], new Galbenia.Windows.Common.MessageBoxConfirmClosedHandler(this.LoopFunc));
            }
            else
            {
                this.after();
            }
        }

        private void LoopFunc(bool ok)
        {
            this.index++;
            // A refusal just returns, so no further dialog or callback follows.
            if (ok)
            {
                this.Loop();
            }
        }
    }
}
