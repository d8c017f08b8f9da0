/*
 * Builds the purchase list query window's bindings. Eight otypeParentId hidden fields, a date
 * range, the Branch, sKtype, Employee, sPtype, sBtype and sOtype1 to sOtype8 selectors, three
 * drop-downs and the grid are fetched by name into internal fields. Only four unnamed buttons get
 * handlers, each sending its click to one QuerybuyListAction method: ShowData, CompareMonth,
 * ShowMixPrice or Detail. No handler fires when a filter value changes; those controls are only
 * exposed as fields.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows;

using Galbenia.Windows.Controls;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 进货列表查询表单类
    /// </summary>
    public partial class QuerybuyListForm : Form
    {
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal HiddenField otypeParentId1;
        /// <summary>
        /// otypeParentId1 to otypeParentId8 are hidden fields, not visible inputs, numbered 1 to 8
        /// like the sOtype selectors.
        /// </summary>
        internal HiddenField otypeParentId2;
        internal HiddenField otypeParentId3;
        internal HiddenField otypeParentId4;
        internal HiddenField otypeParentId5;
        internal HiddenField otypeParentId6;
        internal HiddenField otypeParentId7;
        internal HiddenField otypeParentId8;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        /// <summary>
        /// sOtype5 is declared and fetched between sOtype2 and sOtype3. Each lookup uses its own
        /// field's name string, so a field's place in this list does not decide which control it
        /// gets.
        /// </summary>
        internal XWSelectorEdit sOtype5;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype6;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        internal DropDownEdit Filter;
        internal DropDownEdit Opid2;
        internal DropDownEdit Opid3;
        internal XWGrid grid;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.otypeParentId1 = this.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = this.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = this.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = this.GetControl<HiddenField>("otypeParentId4");
            this.otypeParentId5 = this.GetControl<HiddenField>("otypeParentId5");
            this.otypeParentId6 = this.GetControl<HiddenField>("otypeParentId6");
            this.otypeParentId7 = this.GetControl<HiddenField>("otypeParentId7");
            this.otypeParentId8 = this.GetControl<HiddenField>("otypeParentId8");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.sOtype1 = this.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = this.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype5 = this.GetControl<XWSelectorEdit>("sOtype5");
            this.sOtype3 = this.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = this.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype6 = this.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = this.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = this.GetControl<XWSelectorEdit>("sOtype8");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.Opid2 = this.GetControl<DropDownEdit>("Opid2");
            this.Opid3 = this.GetControl<DropDownEdit>("Opid3");
            // __button1 and the three buttons fetched after the grid live only in locals, so their
            // Click subscriptions below are the only references this method keeps.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            QuerybuyListAction acAction = (QuerybuyListAction)this.Action;
            __button1.Click += new EventHandler(acAction.ShowData);
            // The four buttons map one-to-one to four distinct action methods; no two share a
            // handler.
            __button2.Click += new EventHandler(acAction.CompareMonth);
            __button3.Click += new EventHandler(acAction.ShowMixPrice);
            __button4.Click += new EventHandler(acAction.Detail);
        }
        #endregion
    }
}
