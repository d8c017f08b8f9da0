/*
 * Edits a quick top-up configuration for one of two kinds chosen by the "configtype" page
 * parameter, and saves it through the service with that kind added. An employee can be picked by
 * pressing Enter on typed text or by choosing from a selector page. Either way the employee, the
 * department and the branch (Subsite) are written into both the bound data source and the selector
 * controls. doSetStype may default the employee and department to the current user, and it clears
 * the branch when no employee is set. The branch panel is visible only when SysData.IfSType is
 * true.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Nvip.Proxy;
using System;

namespace CarpaClient.QP.Nvip
{
    public class nVipConfiscateConfigAction : PageAction<nVipConfiscateConfigForm,nVipConfiscateConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //根据SysData.IfSType判断是否显示分支机构输入项
            this.Form.StypePanel.IsVisible = SysData.IfSType;
            this.Form.Title = this.GetFormTitle();
        }
        private string GetFormTitle()
        {
            // The placeholder is filled with the document kind: "cz" gives the member stored-value
            // slip and "xc" the car-wash count slip. Any other configtype leaves the title empty.
            string formTile = "{0}快速充值配置";
            if (this.PageParams["configtype"].ToString().Equals("cz"))
                return string.Format(formTile, "会员储值单");
            else if (this.PageParams["configtype"].ToString().Equals("xc"))
                return string.Format(formTile, "洗车次数单");
            return "";
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hasdata = this.Form.SaveData();

            // The kind from the page parameters is added to the saved hash, so the record goes out
            // with the same configtype that chose the title.
            hasdata["configtype"] = this.PageParams["configtype"];
            this.Service.Save(hasdata,  (returnInt) =>
            {
                // A return of 0 counts as success: a save-succeeded alert is shown and the form
                // closes. Any other value shows a failure alert and leaves the form open so the
                // data can be corrected.
                if (returnInt == 0)
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, "保存成功！");
                    this.Form.Close();
                }
                else
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, "保存失败，请检查数据重试！");
                }
            });
        }

        /// <summary>
        /// Lets a caller copy extra fields from the lookup result into other controls before the
        /// selector's own fields are written.
        /// </summary>
        public delegate void FillCustomData(IHashObject result);

        /// <summary>
        /// This is the shared Enter handler for a selector. Non-empty text that has not changed
        /// since the last fill counts as already resolved, so the event is cancelled without a
        /// lookup. Otherwise, non-empty text is looked up by baseInfoType. A result with a
        /// non-empty typeid runs the callback first, then fills the data source and the selector,
        /// with fullname as the text and typeid as the value. Empty text or no match leaves
        /// e.Cancel untouched.
        /// </summary>
        public void _doBillDataSelectorEnterPress(object sender, EnterPressEventArgs e, string baseInfoType, FillCustomData fillCustomData)
        {
            SelectorEdit filedSelector = (SelectorEdit)sender;
            if (filedSelector.Text != "" && !filedSelector.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            string nameOrCode = filedSelector.Text;
            if (nameOrCode != "")
            {
                nVipConfiscateConfigForm form = this.Form;
                var resultHash = this.Service.BillQueryBaseInfo(baseInfoType, nameOrCode);

                if (resultHash != null && resultHash.GetValue<string>("typeid") != "")
                {
                    if (fillCustomData != null)
                        fillCustomData(resultHash);

                    IHashObject dataSource = (IHashObject)form.DataSource;
                    dataSource[filedSelector.DisplayField] = resultHash["fullname"];
                    dataSource[filedSelector.DataField] = resultHash["typeid"];
                    filedSelector.Text = Convert.ToString(resultHash["fullname"]);
                    filedSelector.Value = resultHash["typeid"];
                    // Clearing IsTextChanged makes the next Enter on the same text take the early
                    // return at the top.
                    filedSelector.IsTextChanged = false;

                    e.Cancel = true;

                }
            }

        }

        public void doEtypeSelectorEnterPress(object sender, EnterPressEventArgs e)
        {
            // Looks up employees with base info type "1". The callback also fills Department from
            // "department" and "dtypeid", and Subsite from "sfullname" and "stypeid".
            _doBillDataSelectorEnterPress(sender, e, "1",
                (IHashObject result) =>
                {
                    IHashObject dataSource = (IHashObject)this.Form.DataSource;
                    SelectorEdit filedSelector;
                    //部门
                    filedSelector = this.Form.Department;
                    dataSource[filedSelector.DisplayField] = result.GetValue<string>("department");
                    dataSource[filedSelector.DataField] = result["dtypeid"];
                    filedSelector.Value = result["dtypeid"];
                    filedSelector.Text = result.GetValue<string>("department");

                    //分支机构
                    filedSelector = this.Form.Subsite;
                    dataSource[filedSelector.DisplayField] = result.GetValue<string>("sfullname");
                    dataSource[filedSelector.DataField] = result["stypeid"];
                    filedSelector.Value = result.GetValue<string>("stypeid");
                    filedSelector.Text = result.GetValue<string>("sfullname");
                }
          );
        }

        /// <summary>
        /// Prepares the selector page before it opens. The page name comes from the control's Tag,
        /// the bill type is fixed at 305, and the typed text is the filter. Text that is already
        /// resolved and unchanged gives an empty filter, so the current name is not used to narrow
        /// the list.
        /// </summary>
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            SelectorEdit selector = (SelectorEdit)sender;
            string params_FilterStr = selector.Text;
            int params_BillType = 305;
            string params_SelectorPage = System.Convert.ToString(selector.Tag);
            if ((selector.Text != "") && (selector.IsTextChanged == false))
            {
                params_FilterStr = "";
            }
            HashObject pageParams = new HashObject();
            pageParams.Add("BillType", params_BillType);
            pageParams.Add("FilterStr", params_FilterStr);
            selector.SelectorPageParams = pageParams;
            selector.SelectorPage = params_SelectorPage;
        }

        /// <summary>
        /// Takes the row chosen in the selector page, whose action must be an EtypeSelectorAction.
        /// It fills the employee selector, Department and Subsite as the Enter lookup does. The one
        /// difference is that the department name is read from "departfullname" here rather than
        /// "department".
        /// </summary>
        public void doEtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            SelectorEdit selector = (SelectorEdit)sender;
            string fieldname = selector.Name;
            var selecAction = e.Form.Action;
            IHashObject rowData = (selecAction as CarpaClient.Common.EtypeSelectorAction).ReturnRowData;
            IHashObject dataSource = (IHashObject)this.Form.DataSource;
            dataSource[selector.DisplayField] = rowData["fullname"];
            dataSource[selector.DataField] = rowData["typeid"];
            selector.Text = System.Convert.ToString(rowData["fullname"]);
            selector.Value = rowData["typeid"];

            SelectorEdit filedSelector;
            //部门
            filedSelector = this.Form.Department;
            dataSource[filedSelector.DisplayField] = rowData.GetValue<string>("departfullname");
            dataSource[filedSelector.DataField] = rowData["dtypeid"];
            filedSelector.Value = rowData["dtypeid"];
            filedSelector.Text = rowData.GetValue<string>("departfullname");
            //分支机构
            filedSelector = this.Form.Subsite;
            dataSource[filedSelector.DisplayField] = rowData.GetValue<string>("sfullname");
            dataSource[filedSelector.DataField] = rowData["stypeid"];
            filedSelector.Value = rowData.GetValue<string>("stypeid");
            filedSelector.Text = rowData.GetValue<string>("sfullname");
        }

        /// <summary>
        /// 设置单据的操作员+分支机构
        /// </summary>
        public void doSetStype(object sender, EventArgs e)
        {
            // Employee and department default to the logged-in user only when all three hold:
            // BillEditEmployee is on, the employee is still empty, and the user ID is not "00001".
            if (UserConfig.BillEditEmployee && String.IsNullOrEmpty(Convert.ToString(this.Form.Employee.Value)) && UserInfo.UserID != "00001")
            {
                this.Form.Employee.Value = UserInfo.UserID;
                this.Form.Employee.Text = UserInfo.UserName;
                this.Form.Department.Value = UserInfo.DepartmentID;
                this.Form.Department.Text = UserInfo.DepartmentName;
            }

            // Under the same setting and user condition, the employee field is locked, whether or
            // not it was just defaulted.
            if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001")
                this.Form.Employee.IsEnabled = false;

            // With no employee, the branch is blanked, so a branch is not left set on its own.
            if (String.IsNullOrEmpty(Convert.ToString(this.Form.Employee.Value)))
            {
                this.Form.Subsite.Value = "";
                this.Form.Subsite.Text = "";
            }
        }

        /// <summary>
        /// A second Enter handler that resolves text through Service.Search with type "1" instead
        /// of BillQueryBaseInfo, using the same rule for unchanged text. On a match it stores the
        /// name as "efullname", writes the typeid through the DataController and raises a change
        /// event on Subsite.
        /// </summary>
        public void doETypeEnterPress(object sender, EnterPressEventArgs e)
        {
            var txt = (sender as SelectorEdit);
            string nameOrCode = txt.Text;
            if ((txt.Text != "") && (txt.IsTextChanged == false))
            {
                e.Cancel = true;
                return;
            }
            if (nameOrCode != "")
            {
                IHashObject result = this.Service.Search(nameOrCode, "1");
                if ((result != null) && (result["typeid"].ToString() != ""))
                {
                    txt.Value = result["typeid"].ToString();
                    txt.Text = result["fullname"].ToString();
                    IHashObject dataSource = (IHashObject)this.Form.DataSource;
                    dataSource["efullname"] = txt.Text;
                    this.Form.DataController.SetValue(txt.DataField, result["typeid"]);
                    this.Form.Subsite.RaiseChange();
                    e.Cancel = true;
                }
            }
        }

        public nVipConfiscateConfigAction(nVipConfiscateConfigForm form)
            : base(form)
        {
        }

        public nVipConfiscateConfigAction()
        {
        }

        protected override nVipConfiscateConfigForm CreateForm()
        {
            return GamlReader.LoadForm<nVipConfiscateConfigForm>("QP/Nvip/nVipConfiscateConfig.gaml");
        }
    }
}
