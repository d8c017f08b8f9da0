/*
 * Declares the internal control fields of MultFrTypeSelectorForm; InitializeAction in the other
 * partial part assigns them, so each is null until it runs, and internal access lets other types
 * in the assembly read them.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public partial class MultFrTypeSelectorForm
    {

        internal HiddenField userid;
        internal HiddenField sysInputCount;
        internal HiddenField typeid;
        internal HiddenField parid;
        internal HiddenField faultexplain;
        internal TextEdit filter;
        internal XWGrid grid;

        internal MemoEdit FLExplain;
        internal MemoEdit FLReason;
    }
}
