/*
 * Two bill-type selector edits share one flow: one opens a multi-choice page and the other a
 * single-choice page. An Enter press raises a flag, so the next button click sends the edit's text
 * as a filter, while a plain click sends an empty one. The selection page's saved data then fills
 * the edit's value and text. The Cus and Custom subclasses override hooks only to call the base.
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;
using CarpaClient.Vch;
using CarpaClient.Utils;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 选择单据类型多选
    /// </summary>
    public class ChooseReceiptTypeMoreSelector : XWSelector
    {
        protected PageAction action;

        private AfterDataSelected afterRunner;

        private DataGrid ownerGrid;
        public AfterDataSelected AfterRunner
        {

            get
            {

                return afterRunner;

            }

            set
            {

                afterRunner = value;

            }

        }
        public DataGrid grid
        {

            get
            {

                return ownerGrid;

            }

            set
            {

                ownerGrid = value;

            }

        }


        /// <summary>
        /// Chains to the two-argument constructor. The casts pick that overload for the null
        /// arguments, so grid and AfterRunner start null.
        /// </summary>
        public ChooseReceiptTypeMoreSelector(): this((DataGrid)null,(AfterDataSelected)null)
        {

        }

        /// <summary>
        /// Set by DoEnterPress and cleared at the end of DoButtonClick, so the text filter applies
        /// to one opening only. For example, Enter with text "PO" followed by the button sends
        /// Filter="PO", and a later plain click sends Filter="".
        /// </summary>
        bool IsEnter = false;
        public ChooseReceiptTypeMoreSelector(DataGrid grid, AfterDataSelected AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
           
        }
        protected override void DoButtonClick()
        {
            XWSelectorEdit selector = this.OwningEdit;

            // Params is passed as a string under "params" on every opening, next to the Filter
            // entry written below.
            selector.SelectorPageParams["params"] = selector.Params.ToString();
            if (IsEnter)
            {
                selector.SelectorPageParams["Filter"] = selector.Text;
            }
            else
            {
                selector.SelectorPageParams["Filter"] = "";
            }

            // The page comes from the virtual RequirePageName, so a subclass changes the opened
            // page by overriding it. The flag is reset only after the page is set.
            selector.SelectorPage = RequirePageName();

            IsEnter = false;
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            // The flag is raised after the base handler runs and only affects the next
            // DoButtonClick.
            IsEnter = true;
        
        }
        /// <summary>
        /// 返回页面名称, 供派生类重载
        /// </summary>
        /// <returns></returns>
        public virtual string RequirePageName()
        {
            return "~/Base/ChooseReceiptType.gaml";
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            // The chosen values are read from the selection page's saved data. Billtypename must
            // be present and non-null because ToString is called on it directly, while Billtype is
            // read with an empty-string default.
            IHashObject ret = e.Form.SaveData();
            XWSelectorEdit selector = this.OwningEdit;
           
            // The name is written into the event form's data under the edit's DisplayField. The
            // edit then gets the code as Value and the name as Text, and the saved data is
            // returned as the selection result.
            e.Form.DataController.SetValue(selector.DisplayField, ret["Billtypename"].ToString());
            selector.Value = ret.GetValue<string>("Billtype", "");
            Form form = selector.Form;

            selector.Text = ret["Billtypename"].ToString();

            return ret;
        }

    }
    public class CusChooseReceiptTypeMoreSelector : ChooseReceiptTypeMoreSelector
    {
        /// <summary>
        /// Both overrides only call the base, so this class behaves like
        /// ChooseReceiptTypeMoreSelector.
        /// </summary>
        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();

        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            return base.DoSelectorSelected(e);
        }

    }


    /// <summary>
    /// 选择单据类型单选
    /// </summary>
    public class ChooseReceiptTypeOneSelector : XWSelector
    {
        protected PageAction action;

        private AfterDataSelected afterRunner;

        private DataGrid ownerGrid;
        public AfterDataSelected AfterRunner
        {

            get
            {

                return afterRunner;

            }

            set
            {

                afterRunner = value;

            }

        }
        public DataGrid grid
        {

            get
            {

                return ownerGrid;

            }

            set
            {

                ownerGrid = value;

            }

        }


        public ChooseReceiptTypeOneSelector(): this((DataGrid)null,(AfterDataSelected)null)
        {

        }

        /// <summary>
        /// Same one-shot Enter flag as in ChooseReceiptTypeMoreSelector, consumed by the next
        /// DoButtonClick.
        /// </summary>
        bool IsEnter = false;
        public ChooseReceiptTypeOneSelector(DataGrid grid, AfterDataSelected AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
           
        }
        protected override void DoButtonClick()
        {
            XWSelectorEdit selector = this.OwningEdit;

            selector.SelectorPageParams["params"] = selector.Params.ToString();
            if (IsEnter)
            {
                selector.SelectorPageParams["Filter"] = selector.Text;
            }
            else
            {
                selector.SelectorPageParams["Filter"] = "";
            }

            selector.SelectorPage = RequirePageName();

            IsEnter = false;
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            IsEnter = true;
        
        }
        /// <summary>
        /// 返回页面名称, 供派生类重载
        /// </summary>
        /// <returns></returns>
        public virtual string RequirePageName()
        {
            // Differs from the multi-choice selector only in this page path. Filtering and result
            // handling are the same.
            return "~/Base/ChooseReceiptOneType.gaml";
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject ret = e.Form.SaveData();
            XWSelectorEdit selector = this.OwningEdit;           
            e.Form.DataController.SetValue(selector.DisplayField, ret["Billtypename"].ToString());
            selector.Value = ret.GetValue<string>("Billtype", "");
            Form form = selector.Form;
            selector.Text = ret["Billtypename"].ToString();
            return ret;
        }
    }
    /// <summary>
    /// Both overrides only call the base implementation.
    /// </summary>
    public class CustomChooseReceiptTypeOneSelector : ChooseReceiptTypeOneSelector
    {
        protected override void DoButtonClick()
        {
            base.DoButtonClick();
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            return base.DoSelectorSelected(e);
        }

    }
}
