/*
 * Runs a sale-status query page with several drill-down views. Initialize builds the
 * BranchType/Branch group with multi-select on both indexes and registers sBtype, sKtype, sEtype
 * and sDtype for clearing. It hooks the Branch selector so that choosing a branch reloads the OpID
 * list from the service, and hooks sOParenttype so that choosing a parent clears the child type.
 * doOpTypeChange reloads the same list for the operator's own ctypeid. doStat validates dates and
 * branch before refreshing the grid. ShowList, ShowCSDetail, ShowQtyDetail and ShowDetail open
 * further pages seeded with the form's data, and the last two also pass the selected row's
 * ptypeid.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;
using Carpa.Net;

namespace CarpaClient.SaleSystem
{
    public class UQuerySaleStatusAction : PageAction<UQuerySaleStatusForm, UQuerySaleStatusServiceProxy>
    {
        /// <summary>
        /// Set by Initialize, where its selector also gets the AfterEnterPress and AfterSelected
        /// hooks.
        /// </summary>
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

        public UQuerySaleStatusAction(UQuerySaleStatusForm form)
            : base(form)
        {
        }

        public UQuerySaleStatusAction()
        {
        }

        protected override UQuerySaleStatusForm CreateForm()
        {
            return GamlReader.LoadForm<UQuerySaleStatusForm>("SaleSystem/UQuerySaleStatus.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            #region 设置各种条件值
            IHashObject userdata = Form.SaveData().Clone();
            //当前进入操作员的ID与姓名
            String cTypeid = userdata.GetValue<string>("ctypeid");
            String cFullname = userdata.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            String clearControls = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.sEtype.Name + "," + Form.sDtype.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControls);
            _BCGroup.TCControl_SetClearControls(1, clearControls);
            // Both branch indexes allow picking more than one branch.
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            //分支机构单选，内部机构和外部机构选择器设置
            rdo.Change += delegate
            {
                // Only sBtype's select type follows the radio: "30" for index 0 and "32"
                // otherwise. No selfhelp filters are set on this page.
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };
            //如果是Jm操作员，则默认查询机构为它所属的机构
            if (!AppUtils.IsJmOperator)
            {
                // The select type is also set at start, so sBtype matches the preset radio state
                // before any change event fires.
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
            }
            else
            {
                // Jm operators are locked to radio index 1, with the index-1 control disabled and
                // defaulted to their own ctypeid and cfullname.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, cTypeid);
                _BCGroup.TCControl_SetDefaultText(1, cFullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
            #endregion

            #region 事件设置

            //总部档案选择器返回事件
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, 
               delegate(object sender, EventArgs e, IHashObject selecteddata)
                {
                    // Value, text and the data controller's ochildfullname are all cleared, so a
                    // child picked under the previous parent does not stay.
                    this.Form.sOChildtype.Value=null;
                    this.Form.sOChildtype.Text=null;
                    this.Form.DataController.SetValue("ochildfullname", null);
                }
            );

            ((object)Branch.Selector as ReportSelector).AfterEnterPress = this.doBranchSelectedPress;
            ((object)Branch.Selector as ReportSelector).AfterSelected = this.doBranchSelectedPress;

            #endregion
        }

        #region 事件函数

        //分支机构选择后加载机构权限
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            // OpID is left untouched when the selector returns nothing.
            if (objReturn == null) return;

            IList returnData = objReturn.GetValue<IList>("returndata");
            string bctypeid = "";
            // Each pass overwrites bctypeid, so if returndata holds two rows the second row's
            // bctypeid is sent. An empty returndata sends an empty string.
            foreach (IHashObject item in returnData)
            {
                bctypeid = item.GetValue<string>("bctypeid");
            }

            // A null OpTypeID is sent as an empty string. In the callback, OpID's DataSource is
            // always replaced, and when at least one row returns, the first row's opid becomes the
            // value. A null or empty list sets no value.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), bctypeid, list1 =>
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                }
            });
        }

        //根据机构类型加载机构权限
        internal void doOpTypeChange(object sender, EventArgs e)
        {
            // This does the same reload as doBranchSelectedPress, but it is keyed on the ctypeid
            // in the form data instead of the chosen branch.
            IHashObject userdata = Form.SaveData();
            if (userdata == null) return;

            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), userdata.GetValue<string>("ctypeid"), list1 =>
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                }
            });

        }
        
        //总部类型选择器返回事件
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            // The child selector opens only once sOParenttype has a value, and that value is
            // passed as the last selector argument.
            string otype = Convert.ToString(Form.sOParenttype.Value);
            if (string.IsNullOrEmpty(otype)) return;

            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
                {
                    // A null result or a returndatacount of 0 leaves sOChildtype unchanged.
                    if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;

                    IList list = selecteddata.GetValue<IList>("returndata");
                    // Only the first returned row is used, and from it the field whose name the
                    // selector reports in returndisplayfield.
                    Form.sOChildtype.Value = ((IHashObject)(list[0])).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
                }, "O", "5", "", false, false,otype);

        }
        #endregion

        //查询
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A null Branch.Value counts as no branch, as an empty Text does.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            // Rows from the previous query are cleared before the pager reloads with the current
            // form values.
            Form.GetControl<XWGrid>("grid").Clear();
            IHashObject oQueryDatas = Form.SaveData();
            Form.grid.Pager.Refresh(oQueryDatas);
        }

        //店铺销售明细
        internal void ShowList(object sender, EventArgs e)
        {
            // Opens the shop sale-detail page with the current form data as its parameters. No
            // selected row or branch check is needed.
            PageAction pa = new UQuerySaleStatusForLineAction();
            IHashObject oQueryDatas = Form.SaveData().Clone();//这个地方增加克隆后接收 不然会在传值时出现类别为系统的状况
            pa.PageParams = oQueryDatas;
            pa.ExecuteMDI();
        }


        //查看出售明 细
        internal void ShowCSDetail(object sender, EventArgs e)
        {
            PageAction pa = new UQuerySaleStatusForDetailAction();
            IHashObject oQueryDatas = Form.SaveData().Clone();//这个地方增加克隆后接收 不然会在传值时出现类别为系统的状况
            pa.PageParams = oQueryDatas;
            pa.ExecuteMDI();
        }

        //双击查询销售量明细
        internal void ShowQtyDetail(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.SaveData().Clone();
            IHashObject selectDatas = Form.grid.SelectedRowData;
            if (selectDatas == null) return;

            // Rows whose ptypeid_psonnum is non-zero are refused. For example, 2 shows the
            // has-children message, while 0 goes on to the branch check.
            if (Convert.ToInt32(selectDatas["ptypeid_psonnum"].ToString()) != 0)
            {
                MessageBox.Show("该记录含有子类，不能查看数量明细！");
                return;
            }
            // Here the branch is checked after the row, unlike ShowDetail, which checks it first.
            // Either way a missing branch stops the handler.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再操作！");
                Branch.Focus();
                return;
            }

            ZalbenixQuantityDetailAction qf = new ZalbenixQuantityDetailAction();
            qf.PageParams = queryParams;
            // The row's ptypeid is added as selptypeid, and this page opens modally instead of as
            // an MDI child like the other drill-downs.
            qf.PageParams.Add("selptypeid", selectDatas["ptypeid"].ToString());
            qf.ExecuteModal();
        }

        //调销售明细（双击查询调销售量明细）
        internal void ShowDetail(object sender, EventArgs e)
        {
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再操作！");
                Branch.Focus();
                return;
            }
            PageAction pa = new UQuerySaleStatusForBillDetailAction();
            IHashObject oQueryDatas = Form.grid.SelectedRowData;
            // Without a selected row the handler stops after creating the page object, and nothing
            // opens.
            if (oQueryDatas == null) return;

            IHashObject oParams = Form.SaveData().Clone();//这个地方增加克隆后接收 不然会在传值时出现类别为系统的状况
            // The row's ptypeid, and its ptypeid_pfullname under the key pfullname, are laid over
            // the form data before the page opens.
            oParams["ptypeid"] = oQueryDatas["ptypeid"];
            oParams["pfullname"] = oQueryDatas["ptypeid_pfullname"];
            pa.PageParams = oParams;

            pa.ExecuteMDI();
        }
    }
}
