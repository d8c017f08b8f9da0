using System.Collections.Generic;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// Helpers over a form's controls.
    /// </summary>
    public static class ControlUtils
    {
        /// <summary>
        /// Makes the editors of the group groupName (EditBase.GroupName) read only, or editable
        /// again; the edit pages lock their "GroupEdit" editors when the record is only viewed.
        /// </summary>
        public static void SetTextChange(IList<IControl> controls, string groupName, bool readOnly)
        {
            foreach (IControl control in controls)
            {
                EditBase editor = control as EditBase;
                if (editor != null && editor.GroupName == groupName) editor.IsReadOnly = readOnly;
            }
        }
    }
}
