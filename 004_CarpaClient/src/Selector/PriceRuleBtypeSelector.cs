/*
 * Runs a grid column selector that appends business-type rows to the owning grid and rejects any
 * row whose "dobtypeid" is already in the grid. Init puts the filter into SelectorPageParams and
 * points the edit at the selector page. A button click runs Init directly. Rows picked on that
 * page come back through DoSelectorSelected, and the names of any duplicates are gathered into one
 * alert. On Enter with changed text, the server's GetGridSourceLike is asked for a single match. A
 * match is appended through modifySingledata; a null result falls back to the selector page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa;
using Galbenia.Windows.Common;

namespace CarpaClient.Selector
{
    public class PriceRuleBtypeSelector : BaseTypeSelector
    {
        public PriceRuleBtypeSelector()
        {
          
        }
        public void Init(object sender, EventArgs e)
        {
            SelectorEdit seledit = OwningEdit;
            XWGrid grid = this.OwningGrid;

          
            string filter = string.Empty;
            // The typed text becomes the filter only when the edit reports both Enter pressed and
            // changed text; in every other case the page opens with an empty filter.
            if (seledit.IsEnterPressed && seledit.IsTextChanged)
            {
                filter = seledit.Text;
                
            }
            else
            {
                filter = "";
            }
            seledit.SelectorPageParams["filter"] = filter;

            seledit.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// The method is virtual, so a subclass can open a different selector page through the same
        /// Init flow.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Vch/PriceRuleBtypeSelectColumn.gaml";
        }

        protected override void DoButtonClick()
        {
            Init(null,null);
        }

        protected override Object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            SelectorEdit seledit = OwningEdit;
           

            action = e.Form.Action;

            // The returned form's action is cast to PriceRuleBtypeSelectColumnAction, and its
            // selectedData list holds every row the user picked.
            var selectdattaList = (action as CarpaClient.Vch.PriceRuleBtypeSelectColumnAction).selectedData;
            //多选本身
            string classname = string.Empty;
            string existname;

            foreach (IHashObject rowdata in selectdattaList)
            {
                existname=selectedData(rowdata);
                if (string.IsNullOrEmpty(existname))
                {
                    OwningGrid.AppendRowData(rowdata);
                }
                else
                {
                    // Duplicate names are joined with a trailing comma that is trimmed before the
                    // alert; for example "A,B," becomes "A,B".
                    classname += existname + ",";
                }
            }
            if (!string.IsNullOrEmpty(classname))
            {
                UIUtils.CheckAlert(true, "【" + classname.TrimEnd(new char[] { ',' }) + "】已经存在！");
            }
            
            // The method returns null because the rows have already been appended to the grid
            // directly.
            return null;
        }

        /// <summary>
        /// The result is the row's "dobtypename" when any row from OwningGrid.SaveData has the same
        /// "dobtypeid", and an empty string otherwise. An empty result means the row can be
        /// appended.
        /// </summary>
        private string selectedData(IHashObject rowdata)
        {
            var message = string.Empty;
            var selectdata = OwningGrid.SaveData();//获取已存在的数据列表
            var ishas = false;
            if (selectdata.Count == 0)
                  ishas=false;
            foreach (var xdata in selectdata)
            {
                if ((xdata as IHashObject).GetValue<string>("dobtypeid") == rowdata.GetValue<string>("dobtypeid"))
                {
                    ishas = true;
                }
                try
                {
                    OwningGrid.CheckCanAppend();
                }
                catch (Exception) { }

            }
            if (ishas)
            {
                message = rowdata.GetValue<string>("dobtypename");
            }
            return message;
        }
        /// <summary>
        /// Returns true when the row was appended, and false after alerting that it already exists.
        /// </summary>
        public bool  modifySingledata(IHashObject rowdata)
        {
            var convert= selectedData(rowdata);
            if (string.IsNullOrEmpty(convert))
            {
                OwningGrid.AppendRowData(rowdata);
            }
            else
            {
                UIUtils.CheckAlert(true, convert + "该选项已经存在！");
            }
            return string.IsNullOrEmpty(convert);

        }


        protected override void DoEnterPress(EnterPressEventArgs e)
        {

            XWGrid grid = OwningGrid;
            SelectorEdit seledit = OwningEdit;
            //检查是否已存在
            if (seledit.Text != "" && !seledit.IsTextChanged)
            {
                e.Cancel = true;
            }
            else if (seledit.Text != "")
            {
      
                IHashObject prms = new HashObject();
                prms["filter"] = seledit.Text;
                IHashObject convert =
                    new CarpaServer.Vch.Proxy.PriceRuleBtypeSelectColumnServiceProxy()
                          .GetGridSourceLike(prms);
 
                if (convert == null)
                {
                    // With no server match, the code falls back to Init, which sets up the
                    // selector page with the typed text as filter only if the edit still reports
                    // Enter pressed with changed text.
                    Init(null, null);
                }
                else
                {

                    if(convert!=null)
                    {
                        if (!modifySingledata(convert))
                        {
                            // Focus moves on only when the row was a duplicate; after a successful
                            // append FocusNext is left as it was.
                            e.FocusNext = true;
                        }
                    }
                    e.Cancel = true;
                   
                }
            }
            else
            {
                // With empty text, Cancel and FocusNext are copied from a
                // MockSelectorEnterPressEventArgs built from e, after its Edit has been set to
                // this selector's edit.
                CarpaClient.Vch.MockSelectorEnterPressEventArgs equled = new CarpaClient.Vch.MockSelectorEnterPressEventArgs(e);
                equled.Edit = this.OwningEdit;
                e.Cancel = equled.Cancel;
                e.FocusNext = equled.FocusNext;
            }

        }

    }
}
