/*
 * Prepares the product order query window. Two date ranges, the Opid2 and Filter drop-downs, the
 * Branch, sPtype, sBtype, sKtype, Employee, sOParenttype and sOChildtype selectors, the grid and
 * its layer buttons are fetched into internal fields. Four unnamed buttons are looked up into
 * locals, and their clicks go to BuyPtypeOrderAction's doStat, ShowList, ShowDetail and
 * ShowBtypeOrder. No field control gets a handler here.
 */
using System;

using System.Windows;

using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 商品订单查询表单类
    /// </summary>
    public partial class BuyPtypeOrderForm : Form
    {
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal DateEdit startdate;
        internal DateEdit enddate;
        /// <summary>
        /// jhstartdate and jhenddate are a second date pair held apart from startdate and enddate,
        /// each a separate DateEdit found by its own name.
        /// </summary>
        internal DateEdit jhstartdate;
        internal DateEdit jhenddate;
        internal DropDownEdit Opid2;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal DropDownEdit Filter;
        /// <summary>
        /// sOParenttype and sOChildtype are separate selectors, with no handler linking them in
        /// this method.
        /// </summary>
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.jhstartdate = this.GetControl<DateEdit>("jhstartdate");
            this.jhenddate = this.GetControl<DateEdit>("jhenddate");
            this.Opid2 = this.GetControl<DropDownEdit>("Opid2");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.sOParenttype = this.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<XWSelectorEdit>("sOChildtype");
            // __button1 is fetched before the grid and the other three after the layer buttons;
            // each lookup goes by name, so only the name string ties a local to its control.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            BuyPtypeOrderAction acAction = (BuyPtypeOrderAction)this.Action;
            // Each local button gets exactly one handler, so renaming an action method means
            // changing its subscription here too.
            __button1.Click += new EventHandler(acAction.doStat);
            __button2.Click += new EventHandler(acAction.ShowList);
            __button3.Click += new EventHandler(acAction.ShowDetail);
            __button4.Click += new EventHandler(acAction.ShowBtypeOrder);
        }
        #endregion
    }
}
