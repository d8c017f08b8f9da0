/*
 * Prepares the distribution order query window. A date range, the sendBranch, Branch, sKtype and
 * sPtype selectors, the drftState, cmbDisplayMode, Opid1 and Opid3 drop-downs and the grid are
 * fetched into internal fields. Three unnamed buttons are looked up into locals, and their clicks
 * go to JMDPtypeQrySendAction's ShowData, ShowList and ShowDetail. No handlers are attached to the
 * filter controls or the grid.
 */
using System;

using System.Windows;

using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient;

namespace CarpaClient.PH
{
    /// <summary>
    /// 配货单查询界面定义
    /// </summary>
    public partial class JMDPtypeQrySendForm : Form
    {
        
        #region Form Code
        /// <summary>
        /// Form内生成的控件的成员变量
        /// </summary>
        internal DateEdit startdate;
        internal DateEdit enddate;
        /// <summary>
        /// sendBranch and Branch are two distinct selectors found by their own names, so each holds
        /// its own value.
        /// </summary>
        internal XWSelectorEdit sendBranch;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sPtype;
        internal DropDownEdit drftState;
        internal DropDownEdit cmbDisplayMode;
        internal DropDownEdit Opid1;
        internal DropDownEdit Opid3;
        internal XWGrid grid;
        /// <summary>
        /// 初始化Form上的控件,以及将其中包含的事件和Action中的方法关联on button click
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sendBranch = this.GetControl<XWSelectorEdit>("sendBranch");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.drftState = this.GetControl<DropDownEdit>("drftState");
            this.cmbDisplayMode = this.GetControl<DropDownEdit>("cmbDisplayMode");
            this.Opid1 = this.GetControl<DropDownEdit>("Opid1");
            this.Opid3 = this.GetControl<DropDownEdit>("Opid3");
            // __button1 is found before the grid and the other two after it; only the name strings
            // decide which control each local gets.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            JMDPtypeQrySendAction acAction = (JMDPtypeQrySendAction)this.Action;
            // Each button has one handler, and no handler is shared between them.
            __button1.Click += new EventHandler(acAction.ShowData);
            __button2.Click += new EventHandler(acAction.ShowList);
            __button3.Click += new EventHandler(acAction.ShowDetail);
        }
        #endregion
    }
}
