/*
 * Drives a query page. Initialize wires a BCGroupControl over the BranchType radio list and the
 * Branch selector, and keeps the sBtype selector's select type in step with the chosen radio
 * index. Ordinary operators get one fixed setup, and IsJmOperator gets a locked one. ShowData
 * checks that a branch is chosen and reloads the grid pager from the form data. DetailBills and
 * ShowList open other pages in MDI, passing either the grid's last query parameters or the current
 * form data.
 */
using System;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Buy.Proxy;
using CarpaClient.Print;
using CarpaClient.Account;
using CarpaClient.Selector;
using Galbenia.Windows.Common;
namespace CarpaClient.Buy
{
    public class QrySearchAPListAction : PageAction<QrySearchAPListForm, QrySearchAPListServiceProxy>     
    {
        /// <summary>
        /// Found by name in Initialize and read by ShowData, so Initialize must run before any
        /// query.
        /// </summary>
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

        public override void Initialize()
        {
            base.Initialize();
            // The clone is taken before the branch group is built, so ctypeid and cfullname hold
            // the form's starting values, which are used as defaults for IsJmOperator.
            var data = Form.SaveData().Clone();

            var ctypeid = data.GetValue<string>("ctypeid");
            var cfullname = data.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl((Form)this.Form, this.Form.BranchGroup, "BranchType", "Branch");//添加了公司类型与部门类型，当然也可以分别初始化

            // Both indexes list sBtype as a control to clear, so changing either selection empties
            // sBtype, whose select type is switched below.
            var cntrName = this.Form.sBtype.Name;
            //设置清空控件值
            _BCGroup.TCControl_SetClearControls(0, cntrName);
            _BCGroup.TCControl_SetClearControls(1, cntrName); //部门

            //部门可选
            _BCGroup.TCControl_SetIsSelectLeaf(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;

            // Radio index 0 gives select type "1" and any other index gives "64"; the same pairing
            // is also set explicitly below for the starting state.
            rdo.Change += (sender, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype,"1");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "64");
                }
            };

            // Ordinary operators start with a fixed value and text and select type "1", and the
            // Branch lookup is narrowed by the extra SQL condition selfhelp=0.
            if (!AppUtils.IsJmOperator)
            {
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "1");

                SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
            }
            else
            {
                // For IsJmOperator the radio is locked on index 1, and the index-1 selector is
                // disabled and defaulted to the form's ctypeid and cfullname; select type "64"
                // matches index 1.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);//部门

                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);

                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "64");
                
            }
        }

        internal void ShowData(object sender, EventArgs e)
        {

            // Both text and value must be set; a null Value shows the message as well.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            else
            {
                // The ApTotalYF column follows the includeYF checkbox on every query.
                this.Form.grid.Columns["ApTotalYF"].IsVisible = Form.includeYF.IsChecked;
                IHashObject data = Form.SaveData();
                // Filter is stored as a string, and Convert.ToString turns a null Value into an
                // empty string.
                data["Filter"] = Convert.ToString(this.Form.Filter.Value);

                Form.grid.Clear();
                Form.GetControl<DataGrid>("grid").Pager.Refresh(data);
            }

        }

        internal void DetailBills(object sender, EventArgs e)
        {
            PageAction action = new ShouldPorRBillDetailAction();
            IHashObject hsData = Form.grid.SelectedRowData;
            if (hsData == null) return;
            // This is a clone of the grid's last query parameters, so the keys set below do not
            // change the pager's own parameters.
            IHashObject data = Form.grid.Pager.QueryParams.Clone();
            data["btypeid"] = hsData["btypeid"];
            data["bfullname"] = hsData["btypeid_bfullname"];
            data["flag"] = "YFKCX";
            data["includeYS"] = 0;
            // includeYF is passed on as 1 or 0 from the saved bool, while includeYS is always 0
            // here.
            data["includeYF"] = data.GetValue<bool>("includeYF") ? 1 : 0;

            action.PageParams = data;
            action.ExecuteMDI();
        }

        internal void ShowList(object sender, EventArgs e)
        {
            PageAction action = new QrySearchAPAction();
            // The target page gets a clone of the current form data, not the grid's last query
            // parameters.
            IHashObject data = Form.SaveData().Clone();
            action.PageParams = data;
            action.ExecuteMDI();
        }  
        #region 构造函数
        /// <summary>
        /// 新建方法
        /// </summary>
        /// <param name="form"></param>
        public QrySearchAPListAction(QrySearchAPListForm form) : base(form) { }

        /// <summary>
        /// 打开方式
        /// </summary>
        public QrySearchAPListAction() : base() { }

        /// <summary>
        /// 加载视图
        /// </summary>
        /// <returns></returns>
        protected override QrySearchAPListForm CreateForm()
        {
            return GamlReader.LoadForm<QrySearchAPListForm>("Buy/QrySearchAPList.gaml");
        }

        #endregion

    }
}
