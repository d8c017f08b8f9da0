/*
 * Picks several POS terminals for an edit and stores them as one delimited string. Enter passes
 * the edit's current text as the filter and sets the selector page. The button sets the page
 * without touching the filter. On selection, the rows from PosGongGaoSelectorAction are joined
 * into a comma-separated list of posid values for Value and a semicolon-separated list of names
 * for Text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;

using Galbenia.Windows.Controls;

using Carpa.Collections;


namespace CarpaClient.Common
{
    public class PosGongGaoSelector: BaseTypeSelector
    {

        public PosGongGaoSelector()
        {



        }


        #region Override


        /// <summary>
        /// 回车事件重写
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {

            SelectorEdit edit =  this.OwningEdit;

            // Enter always uses the current text, whether or not it changed, and does not call the
            // base Enter handler.
            string filter = edit.Text;

            edit.SelectorPageParams["filter"] =  filter ;
            edit.SelectorPage = RequirePageName();
      
        }
        /// <summary>
        /// 点击事件重写
        /// </summary>
        protected override void DoButtonClick()
        {
            SelectorEdit edit =  this.OwningEdit;
            edit.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// -重写进入pageaction方法-
        /// 得到界面继续操作
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            PosGongGaoSelectorAction action = e.Form.Action as PosGongGaoSelectorAction;
            IHashObjectList list = action.ReturnRowData;
            string postids="";
            string postnames="";
          // Example: rows (posid 3, "A") and (posid 7, "B") build "3,7," and "A;B;", which are
          // trimmed to "3,7" and "A;B". An empty list leaves both strings empty.
          foreach (var data in list.AsEnumerable())
          {
              postids =postids+data["posid"]+",";
              postnames=postnames+data["fullname"]+";";
          }
             postids=postids.TrimEnd(',');
             postnames=postnames.TrimEnd(';');

             // Value and Text are set on the edit only; unlike the other selectors, nothing is
             // written to the form's DataController here.
             this.OwningEdit.Value = postids;
             this.OwningEdit.Text = postnames;

             // The selected list is returned instead of null.
             return list;




        }
        public override string RequirePageName()
        {
            return "~/Common/PosGongGaoSelector.gaml";
 
        }
        #endregion


    }
}
