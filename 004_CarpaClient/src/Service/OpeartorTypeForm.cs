/*
 * Only fetches a TextLabel and a DropDownEdit into internal fields; it reads no Action and wires
 * no events.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class OpeartorTypeForm : Form
    {
        internal TextLabel user;
        internal DropDownEdit type;

        protected override void InitializeAction()
        {
            user = GetControl<TextLabel>("user");
            type = GetControl<DropDownEdit>("type");
        }
    }
}
