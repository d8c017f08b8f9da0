/*
 * Connects a sale-order detail query input form to its action. The override finds each named child
 * control, stores most of them in fields, then casts the form's Action to
 * SaleOrderMxQueryInputAction. It then subscribes one confirm button to that action's doConfirm.
 * The lookups must run before the subscription, because the handler is attached to a control
 * obtained by a lookup.
 */
using System; 
using Galbenia.Windows.Controls; 
namespace CarpaClient.Sale 
{ 
    public class SaleOrderMxQueryInputForm : Form 
    {
        #region 设计器初始化成员
        /// <summary>
        /// These fields are assigned only in InitializeAction and stay null until that override
        /// runs. They are internal, so any type in the same assembly can reach these controls.
        /// </summary>
        internal HiddenField queryType;
        internal HiddenField billtype;
        internal HiddenField pcid;
        internal Label repLabel;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit ptypeFullName;
        internal XWSelectorEdit btypeFullName;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit ktypeFullName;
        internal XWSelectorEdit dtypeFullName;
        internal Button defaultScheme;
        protected override void InitializeAction()
        {
            // 查找子控件   
			queryType = GetControl<HiddenField>("queryType");
			billtype = GetControl<HiddenField>("billtype");
			pcid = GetControl<HiddenField>("pcid");
			repLabel = GetControl<Label>("repLabel");
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			startdate = GetControl<DateEdit>("startdate");
			enddate = GetControl<DateEdit>("enddate");
			stypePanel = GetControl<HPanel>("stypePanel");
			stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
			selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");
			ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
			btypeFullName = GetControl<XWSelectorEdit>("btypeFullName");
			etypeFullName = GetControl<XWSelectorEdit>("etypeFullName");
			ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
			dtypeFullName = GetControl<XWSelectorEdit>("dtypeFullName");
			defaultScheme = GetControl<Button>("defaultScheme");
			// The button is kept in a local rather than a field. Once this method returns, nothing
			// here still refers to it, and its only job is to raise doConfirm.
			Button button1 = GetControl<Button>("__button1");
			// 绑定事件处理器   
			SaleOrderMxQueryInputAction action = (SaleOrderMxQueryInputAction) this.Action;
			button1.Click += new EventHandler(action.doConfirm);
		}
		#endregion
    } 
}
