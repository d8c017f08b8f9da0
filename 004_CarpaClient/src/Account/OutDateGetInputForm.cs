/*
 * Binds a date-range query form to its OutDateGetInputAction. Besides the dates, the form has
 * saved-scheme controls, a selector, three number inputs, a bill-type selector and a checkbox.
 * InitializeAction looks each control up by name, stores all but __button1 in fields and casts
 * Action to the action type. It subscribes a single handler, connecting __button1's click to
 * doConfirm, and no other control here gets an event handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    /// <summary>
    /// CarpaClient.Account.OutDateGetInputForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class OutDateGetInputForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// btypeall is fetched like the others, but none of its events is wired in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField btypeall;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        /// <summary>
        /// qx1, qx2 and tqyj are NumberEdit inputs with no Change handler in this form.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit qx1;
        internal Galbenia.Windows.Controls.NumberEdit qx2;
        internal Galbenia.Windows.Controls.NumberEdit tqyj;
        internal Galbenia.Windows.Controls.XWSelectorEdit billTypeName;
        internal Galbenia.Windows.Controls.CheckBox IncludeQc;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.btypeall = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeall");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.qx1 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("qx1");
            this.qx2 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("qx2");
            this.tqyj = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("tqyj");
            this.billTypeName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("billTypeName");
            this.IncludeQc = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IncludeQc");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // __button1 is held only as a local, so its click subscription to doConfirm is all
            // this class does with it.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is another type, and this happens
            // before doConfirm is attached.
            OutDateGetInputAction action = ((OutDateGetInputAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
