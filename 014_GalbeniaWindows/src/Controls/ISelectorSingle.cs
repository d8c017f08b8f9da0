using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The form of a page that picks rows: SelectedRows are the rows picked when it is confirmed.
    /// </summary>
    public interface ISelectorSingle
    {
        List<HashObject> SelectedRows { get; }
    }
}
