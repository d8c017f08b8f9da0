/*
 * Button with script type PrintButton that accepts Report child tags as actions.
 */
using System;

namespace Galbenia.Web.Script.UI
{
    //让 <PrintButton> 标签可以接收子标签 <Report>
    [ChildType(new Type[] { typeof(Actions.Report) }, TypeName = "Action")]
    public class PrintButton : Button
    {
        protected override string GetScriptTypeName()
        {
            return "PrintButton";
        }
    }
}
