/*
 * Runs a sales detail query page made up of a multi-select branch group, supplier and voucher-type
 * selectors whose filters follow the branch radio, an operator list reloaded from the service, and
 * a grid whose rows open their voucher. Initialize sets filters and defaults by
 * AppUtils.IsJmOperator and wires the branch selector callbacks. Selecting branches or changing
 * the operation type refills OpID through Service.GetOperationList. doStat validates before
 * refreshing the grid, and ShowList and ShowDetail open follow-up pages with a copy of the current
 * form data.
 */
using System.Collections;
using CarpaServer.SaleSystem.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using CarpaClient.vch;

namespace CarpaClient.SaleSystem {

	public class UQuerySaleDetailAction : PageAction<UQuerySaleDetailForm, UQuerySaleDetailServiceProxy> {
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();
            // Cloned form data supplies the user's ctypeid and cfullname, used only in the
            // IsJmOperator branch to lock the group to the user's own branch.
            IHashObject userparm = Form.SaveData().Clone();
            string typeId = userparm.GetValue<string>("ctypeid");
            string fullName = userparm.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(this.Form, Form.BranchGroup, "BranchType", "Branch");
            string clearControls = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.sVtype.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControls);//变换此属性中包含的机构类型,部门选择器,供应商选择器
            _BCGroup.TCControl_SetClearControls(1, clearControls);
            Branch = this.Form.FindControl<XWSelectorEdit>("Branch");

            // Both tree controls of the branch group allow several selections, which is why
            // doBranchSelectedPress handles a list of returned rows.
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            RadioButtonList rdoType = this.Form.FindControl("BranchType") as RadioButtonList;
            // Each radio switch reapplies the sBtype select type and the sVtype list-only mode and
            // VchType filter; the first option also adds the selfhelp=0 condition to sBtype, while
            // the other uses a shorter VchType list.
            rdoType.Change += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (rdoType.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (100,11,24,45,12,222,224)");//销售开票
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");//销售开票(对供应商)，调价
                }
            });

			if (!AppUtils.IsJmOperator)//判断当前业务员身份是否为总部
            {   
			    //在所选分支机构条件下将"自助店选项"过滤掉
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                // The same selfhelp=0 condition is added to sBtype, and the defaults below match
                // the first-option case of the radio handler, so the initial state agrees with it.
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                //加载供应商、类型条件
                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "30");
                SelectorUtils.SetSelectorIsOnlyList(this.Form.sVtype, true);
                SelectorUtils.SetSelectorSqlForWhere(this.Form.sVtype, "and VchType in (100,11,24,45,12,222,224)");
                
            }
            else
            {
                // Here the radio is disabled on its second option and the second tree control is
                // fixed to the user's ctypeid and cfullname; the selectors get the same settings
                // the radio handler applies for that option.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, typeId);
                _BCGroup.TCControl_SetDefaultText(1, fullName);
                //加载供应商（客户）条件
                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32");
                //加载类型条件
                SelectorUtils.SetSelectorIsOnlyList(this.Form.sVtype, true);
                SelectorUtils.SetSelectorSqlForWhere(this.Form.sVtype, "and VchType in (11,12,24,45)");
            }

            ((Branch.Selector) as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);


            //机构变化变更机构操作员和操作类型
            //grid双击操作单据
            Form.grid.RowDoubleClick += new EventHandler(delegate(object sender,EventArgs e)
            {

                // Double-clicking does the same as doShowBill: with a selected row, its vchtype
                // and vchcode (which must be stored as an int for the unboxing cast) are passed to
                // VchUtils_OperateBill.ShowBill.
                IHashObject row = this.Form.grid.SelectedRowData;
                if(row == null)
                    return;
                var vchType = row["vchtype"].ToString();
                int vchcode =(int) row["vchcode"];

                VchUtils_OperateBill.ShowBill(vchType,vchcode);

            });
        }
        /// <summary>
        /// Used for both Enter and selection on the branch selector, and ignores a null result.
        /// Otherwise it joins the bctypeid of each row in returndata into a comma list: rows "A"
        /// and "B" give "A,B," and then "A,B" after trimming. It then asks the service for
        /// operators of the current OpTypeID (empty when unset) in those branches.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if(objReturn == null)
                return;
            IList list = objReturn.GetValue<IList>("returndata");
            string BCTypeIdList = "";
            foreach (IHashObject row in list)
            {
                BCTypeIdList = BCTypeIdList + string.Format("{0},", row.GetValue<string>("bctypeid"));
            }
            BCTypeIdList = BCTypeIdList.Trim(new char[1] { ',' });
            // The callback replaces OpID's items with the returned list and, when it holds at
            // least one row, selects the first row's opid; an empty or null list leaves OpID's
            // value as it was.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), BCTypeIdList,
                                     delegate(IList list1)
                                         {
                                             Form.OpID.DataSource = list1;
                                             if (list1 != null && list1.Count >= 1)
                                             {
                                                 Form.OpID.Value = ((list1[0]) as HashObject).GetValue<string>("opid");
                                             }
                                         });
        }
        /// <summary>
        /// Same refill as doBranchSelectedPress, but the branch filter is the single ctypeid from
        /// the saved form data; nothing happens if SaveData returns null.
        /// </summary>
        internal void doOpTypeChange(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (data == null)
                return;
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(),data.GetValue<string>("ctypeid"),
                                     delegate(IList list1)
                                         {
                                             Form.OpID.DataSource = list1;
                                             if (list1 != null && list1.Count >= 1)
                                             {
                                                 Form.OpID.Value = ((list1[0]) as HashObject).GetValue<string>("opid");
                                             }
                                         });
        }
        /// <summary>
        /// Checks stop at the first failure: start date, end date, start not after end, then a
        /// non-empty branch text and value. Only then is the grid cleared and refreshed with a
        /// clone of the form data.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            //分支机构为空时提示请选择分支机构
            if (((EditBase) Branch).Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            Form.GetControl<XWGrid>("grid").Clear();
            IHashObject parms = this.Form.SaveData().Clone();
            Form.grid.Pager.Refresh(parms);
        }
		/// <summary>
		///  操作单据
		/// </summary>
		internal void doShowBill(object sender, EventArgs e)
		{
		    IHashObject row = this.Form.grid.SelectedRowData;
		    if (row == null)
		        return;
            var vchType = row["vchtype"].ToString();
            int vchcode = (int)row["vchcode"];

            VchUtils_OperateBill.ShowBill(vchType, vchcode);

		}
        /// <summary>
        /// Opens the list page as an MDI child, passing a clone of the current form data as its
        /// page parameters.
        /// </summary>
        internal void ShowList(object sender, EventArgs e)
        {
            PageAction act = new UQuerySaleDetailForListAction();
            IHashObject datasource = Form.SaveData().Clone();
            act.PageParams = datasource;
            act.ExecuteMDI();
            
        }
        /// <summary>
        /// Same as ShowList but opens the detail page.
        /// </summary>
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction act = new UQuerySaleDetailForDetailAction();
            IHashObject datasource = Form.SaveData().Clone();

            act.PageParams = datasource;

            act.ExecuteMDI();


        }
		public UQuerySaleDetailAction(UQuerySaleDetailForm form) : base(form)
		{
		}

		public UQuerySaleDetailAction()
		{}

		protected override UQuerySaleDetailForm CreateForm()
		{
		    return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQuerySaleDetailForm>("SaleSystem/UQuerySaleDetail.gaml");
		}


	}
}
