/*
 * Sets up the parameter form for an account auxiliary balance report. It has a scheme panel with
 * its grid and buttons, selectors for type and account, a level spin box with a checkbox, and year
 * and period dropdowns. InitializeAction stores each named control in a field, looks up one submit
 * button as a local, and wires value-change and bind events to AcBalanceAssistConditionAction.
 * Year, period and selector changes each report to the action, so that the action can keep the
 * conditions in step before doSubmit runs.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
namespace CarpaClient.Base
{
    /// <summary>
    /// 科目辅助余额表参数设置-表单视图
    /// </summary>
    public class AcBalanceAssistConditionForm : Form
    {
    	/// <summary>
    	/// Scheme controls: the grid lists the schemes, and there are buttons to save as, delete,
    	/// show and set a default scheme.
    	/// </summary>
    	internal Galbenia.Windows.Controls.VPanel schemePanel;
    	internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
    	internal Galbenia.Windows.Controls.Button saveAsScheme;
    	internal Galbenia.Windows.Controls.Button delectScheme;
    	internal Galbenia.Windows.Controls.SpeedButton showScheme;
    	internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
    	internal Galbenia.Windows.Controls.XWSelectorEdit AscIds;
    	internal Galbenia.Windows.Controls.XWSelectorEdit AscIdsDetail;
    	internal Galbenia.Windows.Controls.DropDownEdit ddCid;
    	internal Galbenia.Windows.Controls.SpinEdit Leveal;
    	internal Galbenia.Windows.Controls.CheckBox LevealCheck;
    	internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodStart;
    	internal Galbenia.Windows.Controls.DropDownEdit FPeriodEnd;
    	internal Galbenia.Windows.Controls.Button defaultScheme;
    	
    	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction()
    	{
            schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            AscIds = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("AscIds");
            AscIdsDetail = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("AscIdsDetail");
            ddCid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddCid");
            Leveal = base.GetControl<Galbenia.Windows.Controls.SpinEdit>("Leveal");
            LevealCheck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("LevealCheck");
            Fyear = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            FPeriodStart = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodStart");
            FPeriodEnd = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodEnd");
            defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            
            Galbenia.Windows.Controls.Button ____button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Every handler below belongs to the form's action. The cast fails if another action
            // type is attached.
            AcBalanceAssistConditionAction action = ((AcBalanceAssistConditionAction)(this.Action));
            Stype.Change += new System.EventHandler(action.doStypeChange);
            // AscIds has two subscriptions. Change runs doAacategorytypeChange, and DataBind runs
            // doDataBind, so reacting to a data bind is kept apart from reacting to a value
            // change.
            AscIds.Change += new System.EventHandler(action.doAacategorytypeChange);
            AscIds.DataBind += new System.EventHandler(action.doDataBind);
            // It is the level checkbox, not the Leveal spin box, that carries a handler. Its
            // Change runs CheckAll.
            LevealCheck.Change += new System.EventHandler(action.CheckAll);
            // Changing the year runs doFyearChange.
            Fyear.Change += new System.EventHandler(action.doFyearChange);
            // The start and end periods share PeriodChange, so one method handles a move of either
            // end of the period range.
            FPeriodStart.Change += new System.EventHandler(action.PeriodChange);
            FPeriodEnd.Change += new System.EventHandler(action.PeriodChange);
            // The submit button is looked up only as a local. Its click runs doSubmit.
            ____button1.Click += new System.EventHandler(action.doSubmit);
        }
    }
}
