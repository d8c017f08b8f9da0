/*
 * Runs the sales status query page, where results are filtered by branch, business type and eight
 * configurable auxiliary category selectors. Initialize first labels and parents the auxiliary
 * selectors from the server context. It then sets up the branch group, which is locked to the
 * form's own ctypeid for a Jm operator and otherwise prefilled from the page parameters. Branch
 * and business-type changes ask the service for the operation list and preselect its first entry.
 * doStat checks the dates and branch before refreshing the grid pager with the form data, and the
 * two analysis handlers open follow-up pages from the pager's query or the selected row.
 */
using System;
using System.Collections;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

using CarpaServer.SaleSystem.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SaleSystem{
	public class UQuerySaleStatusForLineAction : PageAction<UQuerySaleStatusForLineForm,UQuerySaleStatusForLineServiceProxy>{
		/// <summary>
		/// Branch selector found by name in Initialize; doStat reads its Text and Value, and its
		/// selector's callbacks feed doBranchSelectedPress.
		/// </summary>
		private XWSelectorEdit Branch;
		/// <summary>
		/// Wraps the BranchGroup radio list and the two branch selectors, so selecting, enabling
		/// and defaulting them go through one object.
		/// </summary>
		private BCGroupControl _BCGroup;

        public UQuerySaleStatusForLineAction(UQuerySaleStatusForLineForm form) : base(form) {
        }

        public UQuerySaleStatusForLineAction() {
        }

        protected override UQuerySaleStatusForLineForm CreateForm() {
            return GamlReader.LoadForm<UQuerySaleStatusForLineForm>("SaleSystem/UQuerySaleStatusForLine.gaml");
        }

		public override void Initialize() {
			base.Initialize();
           
            InitAttribType();
			// Clone of the form's data as first loaded; its ctypeid and cfullname seed the Jm
			// operator defaults, and the clone is set back as DataSource at the end of Initialize.
			IHashObject SearchParams = base.Form.SaveData().Clone();
			string CType = SearchParams.GetValue<string>("ctypeid");
			string CName = SearchParams.GetValue<string>("cfullname");

            //查询条件-业务类别-开始
            _BCGroup = new CarpaClient.Selector.BCGroupControl(base.Form, base.Form.BranchGroup, "BranchType", "Branch");
          
            // Both branch selectors get the same four dependent selectors, passed by control name
            // as one comma-joined string.
            _BCGroup.TCControl_SetClearControls(CarpaClient.Selector.TypeControl.XWSelectorEdit1, ((FrameworkElement)base.Form.sBtype).Name + "," + ((FrameworkElement)base.Form.sKtype).Name + "," + ((FrameworkElement)base.Form.sEtype).Name + "," + ((FrameworkElement)base.Form.sDtype).Name);
            _BCGroup.TCControl_SetClearControls(CarpaClient.Selector.TypeControl.XWSelectorEdit2, ((FrameworkElement)base.Form.sBtype).Name + "," + ((FrameworkElement)base.Form.sKtype).Name + "," + ((FrameworkElement)base.Form.sEtype).Name + "," + ((FrameworkElement)base.Form.sDtype).Name);
            _BCGroup.TCControl_SetIsSelectMore(CarpaClient.Selector.TypeControl.XWSelectorEdit1, true);
            _BCGroup.TCControl_SetIsSelectMore(CarpaClient.Selector.TypeControl.XWSelectorEdit2, true);

			Branch = base.Form.FindControl<XWSelectorEdit>("Branch");
           
            RadioButtonList rdo = base.Form.FindControl("BranchType") as RadioButtonList;
            // Keeps the sBtype selector's select type tied to the radio choice: index 0 gives "30"
            // and any other index gives "32".
            rdo.Change += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (rdo.SelectedIndex == 0)
                {
                    CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "30");
                }
                else
                {
                    CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
                }
            });
            // The radio index comes from rdobcgroup in the page parameters; the Jm branch below
            // sets it again to 1.
            _BCGroup.RdoControl_SetSelectIndex(base.Form.PageParams.GetValue<int>("rdobcgroup"));
            if (!AppUtils.IsJmOperator)
            {
                // A non-Jm operator gets the branch value and text that the opening page passed
                // under the selector's DataField and DisplayField keys. sBtype's select type is
                // then set directly from rdobcgroup: 1 gives "32" and any other value gives "30".
                _BCGroup.TCControl_SetValueAndText(base.Form.PageParams.GetValue<string>(Branch.DataField), base.Form.PageParams.GetValue<string>(Branch.DisplayField));
                if (base.Form.PageParams.GetValue<int>("rdobcgroup") == 1) {
                    CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
                } else {
                    CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "30");
                }
            }
            else
            {
                // A Jm operator cannot switch the radio list or the second selector. Index 1 is
                // forced, that selector is filled with the form's own ctypeid and cfullname, and
                // sBtype always gets "32".
                _BCGroup.RdoControl_SetIsEnabled(false);
              
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(CarpaClient.Selector.TypeControl.XWSelectorEdit2, false);
                _BCGroup.TCControl_SetDefaultValue(CarpaClient.Selector.TypeControl.XWSelectorEdit2, CType);
                _BCGroup.TCControl_SetDefaultText(CarpaClient.Selector.TypeControl.XWSelectorEdit2, CName);
                CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
            }
            base.Form.DataSource = SearchParams;
            //处理所属二级分类编辑框的查询条件
            SelectorUtils.SetSelectorReturnEvent(base.Form.sOParenttype, (sender, e, selecteddata) => {
                base.Form.sOChildtype.Value = null;
                base.Form.sOChildtype.Text = null;
                base.Form.DataController.SetValue("ochildfullname", null);
            });
            // Pressing Enter in the branch selector and making a selection from it both run
            // doBranchSelectedPress.
            Branch.Selector.As<ReportSelector>().AfterEnterPress = doBranchSelectedPress;
            Branch.Selector.As<ReportSelector>().AfterSelected = doBranchSelectedPress;
		
		}

        /// <summary>
        /// Opens the child category selector without a bound control, limited to the chosen parent;
        /// nothing happens while no parent is chosen.
        /// </summary>
        internal void OnOChildtypeClick(object sender, EventArgs e) {
            string pvalue = Convert.ToString(base.Form.sOParenttype.Value);
            if (String.IsNullOrEmpty(pvalue)) return;
            SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
            {
                // A null or empty result leaves the child value untouched. Otherwise only the
                // first returned row is used, and the field read from it is whichever one
                // returndisplayfield names.
                if (null == selecteddata|| selecteddata.GetValue<int>("returndatacount")== 0) return;
                IList list = selecteddata.GetValue<IList>("returndata");
                base.Form.sOChildtype.Value = (list[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            }, "O", "5", "", false, false, pvalue);
                        

           
        }


        /// <summary>
        /// 分支机构控制，处理分支机构查询条件
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn) {
            // The operation list is reloaded only when the selector returns data. With several
            // branches the loop keeps the bctypeid of the last row, so rows A, B and C send C's
            // id; an empty list sends an empty string.
            if (null != objReturn) {
                IList list = objReturn.GetValue<IList>("returndata");
                string ctypeid = "";
                foreach (IHashObject data in list) {
                    ctypeid = data.GetValue<string>("bctypeid");
                }

                // A null OpTypeID is sent as an empty string. The callback binds the returned list
                // to OpID and selects its first opid; a null or empty result leaves OpID.Value as
                // it was.
                Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), ctypeid, (list1) => {
                    Form.OpID.DataSource = list1;
                    if (list1 != null && list1.Count >= 1) {
                        Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                    }
                });
            }
        }

		/// <summary>
		/// 业务类型改变
		/// </summary>
		internal void doOpTypeChange(object sender, EventArgs e) {
            // Same reload as doBranchSelectedPress, but the branch id is the form's current
            // ctypeid, and nothing is requested if SaveData returns null.
            IHashObject SearchParams = base.Form.SaveData();
            if (null == SearchParams) return;
			Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), SearchParams.GetValue<string>("ctypeid"), (list1) => {
				Form.OpID.DataSource = list1;
				if (list1 != null && list1.Count >= 1) {
					Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
				}
			});
		}

        
        /// <summary>
        /// 初始化自定义栏位
        /// </summary>
        private void InitAttribType() {
            // AssisttypeList must hold at least eight entries, each with readonly, fullname and
            // typeid. Entry n feeds selector n+1, so entry 0 sets sOtype1 and otypeParentId1.
            IList ModelList = ServerContext["AssisttypeList"] as IList;
            IHashObject Data0 = (IHashObject)ModelList[0];
            IHashObject Data1 = (IHashObject)ModelList[1];
            IHashObject Data2 = (IHashObject)ModelList[2];
            IHashObject Data3 = (IHashObject)ModelList[3];
            IHashObject Data4 = (IHashObject)ModelList[4];
            IHashObject Data5 = (IHashObject)ModelList[5];
            IHashObject Data6 = (IHashObject)ModelList[6];
            IHashObject Data7 = (IHashObject)ModelList[7];

            // The readonly value is copied as is into IsEnabled, and the cast requires it to be a
            // bool.
            Form.sOtype1.IsEnabled = (bool)Data0["readonly"];
            Form.sOtype2.IsEnabled = (bool)Data1["readonly"];
            Form.sOtype3.IsEnabled = (bool)Data2["readonly"];
            Form.sOtype4.IsEnabled = (bool)Data3["readonly"];
            Form.sOtype5.IsEnabled = (bool)Data4["readonly"];
            Form.sOtype6.IsEnabled = (bool)Data5["readonly"];
            Form.sOtype7.IsEnabled = (bool)Data6["readonly"];
            Form.sOtype8.IsEnabled = (bool)Data7["readonly"];

            Form.sOtype1.Label = Data0["fullname"].ToString();
            Form.sOtype2.Label = Data1["fullname"].ToString();
            Form.sOtype3.Label = Data2["fullname"].ToString();
            Form.sOtype4.Label = Data3["fullname"].ToString();
            Form.sOtype5.Label = Data4["fullname"].ToString();
            Form.sOtype6.Label = Data5["fullname"].ToString();
            Form.sOtype7.Label = Data6["fullname"].ToString();
            Form.sOtype8.Label = Data7["fullname"].ToString();
            // Each typeid is written twice: into the otypeParentId control and as the parent id of
            // the matching sOtype selector.
            Form.otypeParentId1.Value = Data0["typeid"].ToString();
            Form.otypeParentId2.Value = Data1["typeid"].ToString();
            Form.otypeParentId3.Value = Data2["typeid"].ToString();
            Form.otypeParentId4.Value = Data3["typeid"].ToString();
            Form.otypeParentId5.Value = Data4["typeid"].ToString();
            Form.otypeParentId6.Value = Data5["typeid"].ToString();
            Form.otypeParentId7.Value = Data6["typeid"].ToString();
            Form.otypeParentId8.Value = Data7["typeid"].ToString();
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, Data0["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, Data1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, Data2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, Data3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, Data4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, Data5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, Data6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, Data7["typeid"].ToString());
        }

        /// <summary>
        /// The checks run in order and only the first failure is reported: missing start, missing
        /// end, start after end, then empty branch text or value. Equal start and end dates pass.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Branch.Text == "" || Convert.ToString(Branch.Value) == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            else
            {
                // The form's current data becomes the query passed to the grid's pager.
                var PrintParams = Form.SaveData();
                Form.grid.Pager.Refresh(PrintParams);
            }
        }

        internal void ShowPicAnalyse(object sender, EventArgs e) {
            // Does nothing when the grid has no rows or the pager has no query. The chart page
            // receives the pager's QueryParams, not freshly saved form data, and opens modally.
            if (0 == Form.grid.RecordCount) return;
            IHashObject searchParams = Form.grid.Pager.QueryParams;
            if (null == searchParams) return;
            PageAction action = new USaleAnalyseCharAction();
            action.PageParams = searchParams;
            action.ExecuteModal();
        }

        internal void ShowOneAnalyse(object sender, EventArgs e) {
            PageAction action = new UQryOneWareAnalyAction();
            IHashObject pageparams = new HashObject();
            IHashObject selectdata = Form.grid.SelectedRowData;

            // Nothing opens without a selected row. The row's ptypeid and ptypeid_pfullname go to
            // the single-product analysis page as ptypeid and pfullname, and that page opens as an
            // MDI page rather than a modal one.
            if (null == selectdata) return;
            pageparams["ptypeid"] = selectdata["ptypeid"];
            pageparams["pfullname"] = selectdata["ptypeid_pfullname"];

            action.PageParams = pageparams;
            action.ExecuteMDI();

        }


        
    }
}
