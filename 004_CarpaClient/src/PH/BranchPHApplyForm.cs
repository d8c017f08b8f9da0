/*
 * Prepares a filter-and-report form for BranchPHApplyAction. InitializeAction first looks up every
 * control by its layout name, storing them in the internal fields and in five local buttons. It
 * then casts Action and subscribes handlers to the assistType editor's button, a change of display
 * mode, the five buttons and the report's detail-list setup, each going to its own action method.
 * Most filter fields, such as the date pairs and the selectors, get no handler here. They stay
 * reachable from other classes in the assembly because they are internal.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Json;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Base;

namespace CarpaClient.PH
{
	public class BranchPHApplyForm : Form
	{
        /// <summary>
        /// 开始日期
        /// </summary>
        internal DateEdit date_s;
        /// <summary>
        /// 结束日期
        /// </summary>
        internal DateEdit date_e;
        /// <summary>
        /// 门店
        /// </summary>
        internal XWSelectorEdit Branch;
        /// <summary>
        /// 部类
        /// </summary>
        internal XWSelectorEdit sKtype;
        /// <summary>
        /// 品牌
        /// </summary>
        internal XWSelectorEdit sPtype;
        /// <summary>
        /// 类型
        /// </summary>
        internal XWSelectorEdit sCtype;
        /// <summary>
        /// 波段
        /// </summary>
        internal XWSelectorEdit sWtype;
        /// <summary>
        /// 辅助类别
        /// </summary>
        internal SelectorEdit assistType;
        /// <summary>
        /// 柜位
        /// </summary>
        internal XWSelectorEdit sOtype;
        /// <summary>
        /// Held like the other filters, but no handler is bound to it in InitializeAction.
        /// </summary>
        internal CheckBoxList saleType;
        /// <summary>
        /// 显示方式
        /// </summary>
        internal RadioButtonList rblDisplayMode;
        /// <summary>
        /// 公布开始日期
        /// </summary>
        internal DateEdit publish_s;
        /// <summary>
        /// 公布结束日期
        /// </summary>
        internal DateEdit publish_e;
        /// <summary>
        /// The grid is the DressGrid type from CarpaClient.Controls, fetched with that type as the
        /// GetControl argument; none of its events is subscribed here.
        /// </summary>
        internal DressGrid grid;
        /// <summary>
        /// 详细清单
        /// </summary>
        internal ReportAction report;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.date_s = base.GetControl<Galbenia.Windows.Controls.DateEdit>("date_s");
            this.date_e = base.GetControl<Galbenia.Windows.Controls.DateEdit>("date_e");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            // assistType is a plain SelectorEdit, not an XWSelectorEdit like its neighbours; its
            // ButtonClick, reached through ButtonEditBase, is the event bound below.
            this.assistType = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("assistType");
            this.sOtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype");
            this.saleType = base.GetControl<Galbenia.Windows.Controls.CheckBoxList>("saleType");
            this.rblDisplayMode = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            this.publish_s = base.GetControl<Galbenia.Windows.Controls.DateEdit>("publish_s");
            this.publish_e = base.GetControl<Galbenia.Windows.Controls.DateEdit>("publish_e");
            // The five buttons stay in locals, and their names __button1 to __button5 are what map
            // them to doStat, DoSelectAll, DoReverseSelect, DoClearAll and DoGeneratePHBill below,
            // so these names must match the layout.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<CarpaClient.Controls.DressGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button __button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            // The report is the last control fetched; it is a ReportAction obtained through
            // GetControl just like the visual controls.
            this.report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            // All fields and locals above must be set before this point, because every
            // subscription below dereferences them.
            CarpaClient.PH.BranchPHApplyAction __intern__action = ((CarpaClient.PH.BranchPHApplyAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonEditBase)(this.assistType)).ButtonClick += new System.EventHandler(__intern__action.AssistTypeClick);
            ((Galbenia.Windows.Controls.EditBase)(this.rblDisplayMode)).Change += new System.EventHandler(__intern__action.DoChangeDisplayMode);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__intern__action.doStat);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(__intern__action.DoSelectAll);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(__intern__action.DoReverseSelect);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button4)).Click += new System.EventHandler(__intern__action.DoClearAll);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button5)).Click += new System.EventHandler(__intern__action.DoGeneratePHBill);
            // The report's InitDetailList event is subscribed directly on ReportAction, without a
            // cast, and passes ReportInitDetailListEventArgs to DoInitDList.
            this.report.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(__intern__action.DoInitDList);
        }
	}
}
