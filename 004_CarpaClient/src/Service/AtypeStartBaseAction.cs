/*
 * Shows opening balances for one account category, chosen by the "type" page parameter ("fixed",
 * "others" or "cashbank"), as a layered grid that drills down from parent items to leaf items. The
 * same type key picks the title, the grid's ConfigID, the total column's caption and which export
 * and print permissions apply. Leaf rows open an edit or read-only view of an item's opening
 * balance in a modal page. Editing first passes checks on branch choice, whether the books are
 * already open, and a list of reserved account codes. The branch filter lives in queryParams, a
 * copy of the page parameters that doStypeSelect updates and hands back to the form before
 * refreshing.
 */
namespace CarpaClient.Service
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Account;
    using CarpaClient.Plug;
    using CarpaServer.Service.Proxy;
    using System.Collections.Generic;

    public class AtypeStartBaseAction : ReportBasePager<AtypeStartBaseForm, AtypeStartBaseServiceProxy>
    {
        /// <summary>
        /// Starts as an empty HashObject so it is non-null until Initialize replaces it with a
        /// clone of PageParams.
        /// </summary>
        private IHashObject queryParams = new HashObject();

        /// <summary>
        /// base.Initialize runs first so PageParams is ready to clone. The branch label falls back
        /// to a default caption when sfullname is missing or empty. The branch panel and the
        /// branch-select button are visible only when SysData.IfSType is on.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.queryParams = base.PageParams.Clone();
            base.Form.Title = this.SetTitle();
            base.Form.DisplayTitle.Text = this.SetTitle();
            base.Form.btnreportAction.ReportName = this.SetTitle();
            this.FormDataSource();
            this.HiddenFieldSetValue();
            this.XWGridFindTotal_Caption();
            base.Form.stypename.Text = base.PageParams.GetValue<string>("sfullname", "") == "" ? "管辖分支机构" : base.PageParams.GetValue<string>("sfullname", "");
            base.Form.stypePanel.IsVisible = SysData.IfSType;
            base.Form.serachbtn.IsVisible = SysData.IfSType;
        }

        private void HiddenFieldSetValue()
        {
            base.Form.type.Value = base.PageParams.GetValue<string>("type");
        }

        /// <summary>
        /// Any value of SysData.iniCanModify other than "F", null included, counts as modifiable.
        /// </summary>
        private Boolean editStartEnabled()
        {
            return (SysData.iniCanModify != "F");
        }

        private void XWGridFindTotal_Caption()
        {
            // "fixed" gets the fixed-asset original-value caption. Every other type, including a
            // missing one, gets the item-balance caption.
            base.Form.grid.FindColumn("total").Caption = (base.PageParams.GetValue<string>("type") == "fixed") ? "固定资产原值" : "项目余额";
        }

        private void FormDataSource()
        {
            // The form's data source holds only the type key.
            IHashObject obj2 = new HashObject();
            obj2["type"] = base.PageParams.GetValue<string>("type");
            base.Form.DataSource = obj2;
        }

        /// <summary>
        /// A missing or unknown type yields an empty title. The comparison is case-sensitive, so
        /// "cashbank" yields the cash-and-bank title but "CashBank" yields "".
        /// </summary>
        private String SetTitle()
        {
            String re = base.PageParams.GetValue<string>("type");
            Dictionary<String, String> temp = new Dictionary<string, string>();
            temp.Add("fixed", "固定资产期初");
            temp.Add("others", "其他业务期初");
            temp.Add("cashbank", "现金银行期初");
            foreach (KeyValuePair<String, String> i in temp)
            {
                if (re == i.Key)
                {
                    return i.Value;
                }
            }
            return "";
        }

        /// <summary>
        /// Export is allowed only for the three known types, and only when that type's permission
        /// flag is set; any other type returns false. PrintLimit follows the same pattern with the
        /// print flags.
        /// </summary>
        public override Boolean ExportLimit()
        {
            String type = base.PageParams.GetValue<string>("type");
            Dictionary<String, Boolean> perm = new Dictionary<string, bool>();
            perm.Add("fixed", Limit.LIMIT_INI_FIXED_REPORT);
            perm.Add("others", Limit.LIMIT_INI_EXPENSE_ALLOCATE_REPORT);
            perm.Add("cashbank", Limit.LIMIT_INI_BANK_REPORT);
            foreach (KeyValuePair<String, Boolean> pair in perm)
            {
                if (type == pair.Key)
                {
                    return pair.Value;
                }
            }
            return false;
        }

        public override Boolean PrintLimit()
        {
            String type = base.PageParams.GetValue<string>("type");
            Dictionary<String, Boolean> perm = new Dictionary<string, bool>();
            perm.Add("fixed", Limit.LIMIT_INI_FIXED_PRINT);
            perm.Add("others", Limit.LIMIT_INI_EXPENSE_ALLOCATE_PRINT);
            perm.Add("cashbank", Limit.LIMIT_INI_BANK_PRINT);
            foreach (KeyValuePair<String, Boolean> pair in perm)
            {
                if (type == pair.Key)
                {
                    return pair.Value;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks run in this order. With branches on, a parent branch is refused. The form's
        /// editStartEnabled field must read "True", and when branches are on, a branch-specific
        /// message is reported first. The row must be a leaf (sonnum 0), and its usercode must not
        /// be one of the reserved codes below.
        /// </summary>
        public void doEditStart(object sender, EventArgs e)
        {
            string s = base.Form.type.Value.ToString();
            String avchIniName = "期初建账";
            UIUtils.CheckError(base.Service.IsNotSon(base.PageParams.GetValue<string>("stypeid")) && SysData.IfSType, "请选择具体的分支机构设置期初值");
            UIUtils.CheckError(base.Form.editStartEnabled.Value.ToString() != "True" && SysData.IfSType, string.Format("分支机构已经开账，不能录入{0}！", avchIniName));
            UIUtils.CheckError(base.Form.editStartEnabled.Value.ToString() != "True", string.Format("系统已经开账，不能录入{0}！", avchIniName));
            IHashObject obj2 = base.Form.grid.SelectedRowData;
            // With no selected row, nothing opens.
            if (obj2 != null)
            {
                UIUtils.CheckError(Convert.ToInt32(obj2["sonnum"]) > 0, "父级期初不能修改");
                Dictionary<String, String> no = new Dictionary<string, string>();
                no.Add("1241", "库存商品总值合计");
                no.Add("1501@SYS", "固定资产合计");
                no.Add("87", "全部银行存款合计");
                no.Add("987", "应收款合计");
                no.Add("1261", "委托代销商品");
                no.Add("2121", "应付账款合计");
                no.Add("2141", "代销商品款");
                no.Add("1132", "内部应收");
                no.Add("1151", "预付账款");
                no.Add("2131", "预收账款");
                no.Add("3101", "其他资本");
                no.Add("2122", "应付暂估");
                no.Add("1251", "发出商品");
                // A matching usercode reports an error naming the reserved total and returns
                // without opening the editor.
                foreach (KeyValuePair<String, String> pair in no)
                {
                    if (obj2["usercode"].ToString() == pair.Key)
                    {
                        UIUtils.CheckError(true, string.Format("『{0}』不允许录入账务期初！", pair.Value));
                        return;
                    }
                }
                AtypeStartEditActionModel(s, obj2);
            }
        }

        /// <summary>
        /// Foreign-currency books use ItemsIniEditAction, and all others use AtypeStartEditAction.
        /// The row's nid is passed as typeid, along with the branch, the type and the row's current
        /// total.
        /// </summary>
        private void AtypeStartEditActionModel(string sType, IHashObject DRow)
        {
            PageAction ac;
            if (SysData.IsForeignCurrency)
            {
                ac = ObjectFactory.Create<PageAction>(typeof(ItemsIniEditAction), new object[0]);
            }
            else
            {
                ac = ObjectFactory.Create<PageAction>(typeof(AtypeStartEditAction), new object[0]);
            }
            ac.PageParams["typeid"] = DRow["nid"];
            ac.PageParams["stypeid"] = base.PageParams.GetValue<string>("stypeid");
            ac.PageParams["type"] = sType;
            ac.PageParams["total"] = DRow["total"];
            ac.ExecuteModal();
            // The Closed handler reloads the grid's current page so the edited balance shows.
            EventHandler onClosed = delegate(object sender2, EventArgs e2)
            {
                base.Form.grid.Pager.RefreshPage();
            };
            ac.Form.Closed += onClosed;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            e.Hint = "鼠标双击可以编辑该信息";
        }

        /// <summary>
        /// ConfigID defaults to 4. It becomes 0, 1 or 2 when the type matches "fixed", "others" or
        /// "cashbank" after trimming and lower-casing; for example, " CashBank " gives 2.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            String type = PageParams["type"].ToString();
            Dictionary<String, int> pair = new Dictionary<string, int>();
            pair.Add("fixed", 0);
            pair.Add("others", 1);
            pair.Add("cashbank", 2);
            base.Form.grid.ConfigID = 4;
            foreach (KeyValuePair<String, int> pairs in pair)
            {
                if (base.PageParams.GetValue<string>("type").Trim().ToLower() == pairs.Key.Trim().ToLower())
                {
                    base.Form.grid.ConfigID = pairs.Value;
                    break;
                }
            }
        }

        /// <summary>
        /// The Ok handler is attached before ExecuteModal. It stores the chosen branch id and name
        /// in queryParams, makes that the form's PageParams, clears the grid's drill-down layers
        /// and refreshes the form.
        /// </summary>
        public void doStypeSelect(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction), new object[0]);
            action.PageParams["input"] = Form.Title.ToString();
            action.Form.Ok += (obj, cancel) => {
                var result = action.Form.SaveData();
                queryParams["stypeid"] = result.GetValue<string>("stypeid");
                queryParams["sfullname"] = result.GetValue<string>("sfullname");
                Form.PageParams = queryParams;
                Form.grid.ClearLayer();
                Form.Refresh();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens the same editor as doEditStart but with otype "show". It first requires a leaf row
        /// and, when branches are on, a specific branch. It skips the open-books and reserved-code
        /// checks and adds no refresh on close.
        /// </summary>
        public void doshowini(object sender, EventArgs e)
        {
            IHashObject obj2 = base.Form.grid.SelectedRowData; //选中当前行
            if (obj2 != null)
            {
                UIUtils.CheckError(Convert.ToInt32(obj2["sonnum"]) > 0, "请选择子级期初查看");
                UIUtils.CheckError(base.Service.IsNotSon(base.PageParams.GetValue<string>("stypeid")) && SysData.IfSType, "请选择具体的分支机构查看期初值");
                PageAction ac;
                if (SysData.IsForeignCurrency)
                {
                    ac = ObjectFactory.Create<PageAction>(typeof(ItemsIniEditAction), new object[0]);
                }
                else
                {
                    ac = ObjectFactory.Create<PageAction>(typeof(AtypeStartEditAction), new object[0]);
                }
                ac.PageParams["typeid"] = obj2["nid"];
                ac.PageParams["stypeid"] = base.PageParams.GetValue<string>("stypeid");
                ac.PageParams["type"] = base.Form.type.Value.ToString();
                ac.PageParams["total"] = obj2["total"];
                ac.PageParams["otype"] = "show";
                ac.ExecuteModal();
            }
        }

        /// <summary>
        /// Parent rows (sonnum above 0) drill down: the row's typeid goes into parid before
        /// NextLayer is called. Leaf rows go through doEditStart and all its checks.
        /// </summary>
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject model = base.Form.grid.SelectedRowData;
            if (model != null)
            {
                if (Convert.ToInt32(model["sonnum"]) > 0)
                {
                    base.Form.parid.Value = model["typeid"];
                    base.Form.grid.NextLayer();
                }
                else
                {
                    this.doEditStart(sender, e);
                }
            }
        }

        public AtypeStartBaseAction(AtypeStartBaseForm form) : base(form)
        {
        }

        public AtypeStartBaseAction()
        {
        }

        protected override AtypeStartBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AtypeStartBaseForm>("Service/AtypeStartBase.gaml");
        }
    }
}
