using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// A row hint given by its text: every row the mouse enters shows it (the selector pages tell
    /// by the row which of their hints to give).
    /// </summary>
    public class SetTip : MouseTipTraveler
    {
        private readonly string hint;

        public SetTip(string hint)
        {
            this.hint = hint;
        }

        protected override string[] Hints
        {
            get { return new string[] { hint }; }
        }

        /// <summary>Shows the hint on the row the mouse entered.</summary>
        public void SetMessageTip(object sender, DataGridRowMouseEnterEventArgs e)
        {
            Set(sender, e);
        }
    }
}
