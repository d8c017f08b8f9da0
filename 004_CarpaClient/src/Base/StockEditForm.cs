/*
 * Wires an edit form with a base-info tab and a custom tab: it resolves text edits, a selector,
 * tab pages, panels and buttons by name, then sends five events to a StockEditAction. The form's
 * Loaded event runs doLoaded, a change in the full-name edit runs _fullNameExit, pressing Enter in
 * the stype selector runs doEnterPress, and two buttons run doAddCustom and doOk. The hidden
 * fields edParId, ktypeid and edAction, and most edits, carry no handler here and are left as
 * internal fields for other types in the assembly to read or set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base
{
    /// <summary>
    /// 仓库编辑类
    /// </summary>
    public class StockEditForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField edParId;
        internal Galbenia.Windows.Controls.HiddenField ktypeid;
        internal Galbenia.Windows.Controls.HiddenField edAction;
        internal Galbenia.Windows.Controls.PageControl pageControl;
        internal Galbenia.Windows.Controls.TabPage tabBaseinfo;
        internal Galbenia.Windows.Controls.VPanel baseinfo;
        internal Galbenia.Windows.Controls.TextEdit edUserCode;
        internal Galbenia.Windows.Controls.TextEdit edFullName;
        internal Galbenia.Windows.Controls.TextEdit edName;
        internal Galbenia.Windows.Controls.TextEdit edPinyin;
        internal Galbenia.Windows.Controls.HPanel sTypeHPanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.TextEdit edLinkMan;
        internal Galbenia.Windows.Controls.TextEdit edTel;
        internal Galbenia.Windows.Controls.TextEdit edAdd;
        internal Galbenia.Windows.Controls.MemoEdit edComment;
        internal Galbenia.Windows.Controls.TabPage tbCostom;
        internal Galbenia.Windows.Controls.VPanel vpCostom;
        internal Galbenia.Windows.Controls.VPanel VpanelCostom;
        internal Galbenia.Windows.Controls.Button btnAddCustom;
        internal Galbenia.Windows.Controls.HSpacer hsCustom;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// All lookups precede the cast so that each control used in a subscription is already
        /// assigned.
        /// </summary>
        protected override void InitializeAction()
        {
            edParId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("edParId");
            ktypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
            edAction = base.GetControl<Galbenia.Windows.Controls.HiddenField>("edAction");
            pageControl = base.GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
            tabBaseinfo = base.GetControl<Galbenia.Windows.Controls.TabPage>("tabBaseinfo");
            baseinfo = base.GetControl<Galbenia.Windows.Controls.VPanel>("baseinfo");
            edUserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
            edFullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
            edName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edName");
            edPinyin = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edPinyin");
            sTypeHPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("sTypeHPanel");
            stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            edLinkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edLinkMan");
            edTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edTel");
            edAdd = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edAdd");
            edComment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("edComment");
            // On the custom tab, tbCostom, vpCostom, VpanelCostom and hsCustom are only fetched;
            // btnAddCustom is the one control there with a handler.
            tbCostom = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbCostom");
            vpCostom = base.GetControl<Galbenia.Windows.Controls.VPanel>("vpCostom");
            VpanelCostom = base.GetControl<Galbenia.Windows.Controls.VPanel>("VpanelCostom");
            btnAddCustom = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddCustom");
            hsCustom = base.GetControl<Galbenia.Windows.Controls.HSpacer>("hsCustom");
            btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // If the form's Action is not a StockEditAction this cast throws InvalidCastException
            // before any handler is attached.
            StockEditAction action = (StockEditAction)base.Action;
            // This form subscribes to Loaded, not Loading.
            base.Loaded += action.doLoaded;
            // _fullNameExit is attached to the edit's Change event, so it runs on each change to
            // the full name rather than on leaving the field.
            edFullName.Change += action._fullNameExit;
            stype.EnterPress += action.doEnterPress;
            btnAddCustom.Click += action.doAddCustom;
            btnOk.Click += action.doOk;
        }
    }
}
