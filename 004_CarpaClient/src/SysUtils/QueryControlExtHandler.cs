/*
 * Callback that receives two string-keyed dictionaries, one of query controls and one of query
 * check boxes, and returns bool.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace CarpaClient.SysUtils
{
    public delegate  bool QueryControlExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict);

    
}
