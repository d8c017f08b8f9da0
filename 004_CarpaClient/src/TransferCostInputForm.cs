/*
 * Binds this form's named controls to typed fields and routes their events to a
 * TransferCostInputAction. InitializeAction looks up each control by its string name with
 * GetControl and casts it to the expected control type. It then casts the form's Action to
 * TransferCostInputAction and subscribes that action's methods to the form's Loaded event, the
 * selector, both check boxes and the confirm button. The lookups must come first because the
 * subscriptions are made through the fields they fill.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient;


namespace CarpaClient
{
    /// <summary>
    /// TransferCostInputForm 窗口。
    /// </summary>
    public class TransferCostInputForm : Form
    {
        #region IDE Generated Controls (自动产生的控件。请勿删除该:IDE Generated Controls区块中的代码)
        #region Private Variables
		/// <summary>
		/// These fields start out null and are assigned in InitializeAction, so reading them before
		/// that method runs yields null.
		/// </summary>
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal XWSelectorEdit billTypeName;
		internal DateEdit tstartdate;
		internal DateEdit tenddate;
		internal HPanel HStype;
		internal XWSelectorEdit stypeFullName;
		internal HPanel transfertype;
		internal CheckBox transfertype0;
		internal CheckBox transfertype1;
		internal HPanel vochercreate;
		internal RadioButton vt;
		internal RadioButton vt2;
		internal Button defaultScheme;
        #endregion

        #region User Defined Methods (请勿修改方法名)
		/// 这是由 IDE 自动生成的方法。
		/// 请勿修改该方法的名称。否则， Visual Studio 将无法正常工作。
		/// 若要访问设计器生成的控件，请将控件的 Modifiers 属性更改为 Protected。
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
			schemePanel = (VPanel)GetControl("schemePanel");
			SchemeGrid = (DataGrid)GetControl("SchemeGrid");
			saveAsScheme = (Button)GetControl("saveAsScheme");
			delectScheme = (Button)GetControl("delectScheme");
			showScheme = (SpeedButton)GetControl("showScheme");
			billTypeName = (XWSelectorEdit)GetControl("billTypeName");
			tstartdate = (DateEdit)GetControl("tstartdate");
			tenddate = (DateEdit)GetControl("tenddate");
			HStype = (HPanel)GetControl("HStype");
			stypeFullName = (XWSelectorEdit)GetControl("stypeFullName");
			transfertype = (HPanel)GetControl("transfertype");
			transfertype0 = (CheckBox)GetControl("transfertype0");
			transfertype1 = (CheckBox)GetControl("transfertype1");
			vochercreate = (HPanel)GetControl("vochercreate");
			vt = (RadioButton)GetControl("vt");
			vt2 = (RadioButton)GetControl("vt2");
			defaultScheme = (Button)GetControl("defaultScheme");
			Button __button1 = (Button)GetControl("__button1");
			// This is an explicit cast, so if Action is any other type an InvalidCastException is
			// thrown and none of the handlers below are attached.
			TransferCostInputAction action = (TransferCostInputAction)Action;
			this.Loaded += new System.EventHandler(action.doFormLoaded);
			stypeFullName.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doStypeSelected);
			// transfertype0 and transfertype1 share the same Change and DataBind handlers, so both
			// boxes feed the same two action methods.
			transfertype0.Change += new System.EventHandler(action.doTransferTypeChange);
			transfertype0.DataBind += new System.EventHandler(action.doTransferTypeDateBind);
			transfertype1.Change += new System.EventHandler(action.doTransferTypeChange);
			transfertype1.DataBind += new System.EventHandler(action.doTransferTypeDateBind);
			__button1.Click += new System.EventHandler(action.doConfirm);            
		}
        #endregion
        #endregion

        /// <summary>
        /// Only runs the base constructor; all control lookup and event wiring happen in
        /// InitializeAction.
        /// </summary>
        public TransferCostInputForm()
            : base()
        {
        }
    }
}
