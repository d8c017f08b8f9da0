/*
 * Shows the opening receivable or payable balances of trading partners as a paged report, as a
 * class tree or as a flat list. The page parameter bTypeLx picks the mode: "1" means receivables
 * and any other value means payables. That choice sets the titles, the visible columns, the export
 * and print permissions, the import file and the branch code the tree starts at. Handlers open
 * further pages: balance entry, a flat list of a class or of a filtered range, branch selection,
 * reconciliation and opening documents. Each of these pages gets its parameters copied from this
 * page's parameters or from the selected grid row.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Account;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using CommonAttribute;
using System.Collections.Generic;

namespace CarpaClient.Service
{
    /// <summary>
    /// 期初余额 Action。
    /// </summary>
    [ExtendMap]
    public class ArApStartBaseAction : ReportBasePager<ArApStartBaseForm, ArApStartBaseServiceProxy>
    {
        public ArApStartBaseAction(ArApStartBaseForm form)
            : base(form)
        {
        }

        public ArApStartBaseAction()
        {
        }

        protected override ArApStartBaseForm CreateForm()
        {
            return GamlReader.LoadForm<ArApStartBaseForm>("Service/ArApStartBase.gaml");
        }

        /// <summary>
        /// 初始化操作
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Init();
        }

        private void Init()
        {
            //判断查看页面类型
            this.Form.Title = PageParams["bTypeLx"].ToString() == "1" ? "应收期初" : "应付期初";
            this.Form.repName.Text = PageParams["bTypeLx"].ToString() == "1" ? "应收期初" : "应付期初";
            this.Form.printGrid.ReportName = PageParams["bTypeLx"].ToString() == "1" ? "应收期初" : "应付期初";
            this.Form.userCode.Value = PageParams["usercode"].ToString();
            this.Form.fullName.Value = PageParams["fullname"].ToString();
            this.Form.bTypeLx.Value = PageParams["bTypeLx"].ToString();
            // The two ending-balance column pairs are opposites: for bTypeLx "1", artotalend and
            // ystotalend are shown and aptotalend and yftotalend are hidden, and the other way
            // round for payables.
            this.Form.grid.Columns["artotalend"].IsVisible = PageParams["bTypeLx"].ToString() == "1";
            this.Form.grid.Columns["aptotalend"].IsVisible = PageParams["bTypeLx"].ToString() != "1";
            this.Form.grid.Columns["ystotalend"].IsVisible = PageParams["bTypeLx"].ToString() == "1";
            this.Form.grid.Columns["yftotalend"].IsVisible = PageParams["bTypeLx"].ToString() != "1";
            // A flat list keeps the non-empty parid passed in, the class whose children it shows.
            // Otherwise, when the user may see all partners and no parid was passed, the tree
            // starts at the root code "00000"; else it starts at the receivable or payable branch,
            // "00001" or "00002", and only the bTypeLx test decides between the two branch codes.
            this.Form.parid.Value = PageParams.GetValue<string>("ifline") == "1" && !string.IsNullOrEmpty(PageParams["parid"].ToString()) ? PageParams["parid"].ToString() : ((UserConfig.BtypeAll.ToString() == "1") && string.IsNullOrEmpty(PageParams["parid"].ToString()) ? "00000" : (PageParams["bTypeLx"].ToString() == "1" ? "00001" : "00002"));
            // A missing or empty sfullname falls back to the default branch label.
            this.Form.stypename.Text = PageParams.GetValue<string>("sfullname", "") == "" ? "管辖分支机构" : PageParams.GetValue<string>("sfullname", "");
            //分支机构权限
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.serachbtn.IsVisible = SysData.IfSType;
            // A flat list has no tree to step through, so the previous, next and show-line buttons
            // are hidden, and "线性表" is appended to the title and the report name.
            if (PageParams.GetValue<string>("ifline") == "1")
            {
                this.Form.btnPre.IsVisible = false;
                this.Form.btnNext.IsVisible = false;
                this.Form.showLine.IsVisible = false;
                this.Form.Title = this.Form.Title + "线性表";
                this.Form.repName.Text = this.Form.repName.Text + "线性表";
            }
        }
        /// <summary>
        /// 导出验证
        /// </summary>
        public override bool ExportLimit()
        {
            // The export permission is the receivable or the payable report flag, chosen by
            // bTypeLx.
            return PageParams["bTypeLx"].ToString() == "1" ? Limit.LIMIT_INI_AR_REPORT : Limit.LIMIT_INI_AP_REPORT;
        }
        /// <summary>
        /// 打印验证
        /// </summary>
        public override bool PrintLimit()
        {
            // The print permission is chosen the same way, from the receivable or payable print
            // flag.
            return PageParams["bTypeLx"].ToString() == "1" ? Limit.LIMIT_INI_AR_PRINT : Limit.LIMIT_INI_AP_PRINT;
        }

        /// <summary>
        /// 获取是否需要以行显示的标志
        /// </summary>
        private bool GetIsline()
        {
            // A null isLine value counts as "0", so the result is true only when the value's
            // string form is exactly "1".
            if ((this.Form.isLine.Value ?? "0").ToString().Equals("1"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 查询条件选择往来单位
        /// </summary>
        public void doQueryCond(object sender, EventArgs e)
        {
            // The callback receives the user code and the full name of the chosen partner range,
            // and opens a new flat-list page filtered by them.
            CommonHelper.GetBasePtypeFilterRange("parid", (usercode, fullname) =>
            {
                // All edits go to the copy returned by Clone, and the copy becomes the new page's
                // parameters.
                IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
                queryParams["typeid"] = "";
                // With parid cleared and ifline "1", Init on the new page takes the second branch
                // of the parid rule: "00000" if the user may see all partners, otherwise "00001"
                // or "00002".
                queryParams["parid"] = "";
                queryParams["usercode"] = usercode;
                queryParams["fullname"] = fullname;
                queryParams["ifline"] = "1";

                var action = ObjectFactory.Create<PageAction>(typeof(ArApStartBaseAction));
                queryParams.CopyTo(action.PageParams);
                action.ExecuteMDI();
            });
        }

        /// <summary>
        /// 双击进入期初录入
        /// </summary>
        public void doEditStart(object sender, EventArgs e)
        {
            IHashObject r = this.Form.grid.SelectedRowData;
            if (r == null)
            {
                return;
            }
            //大类不可查看期初
            UIUtils.CheckError(r.GetValue<int>("sonnum") > 0, "大类往来单位不能查看期初！");

            // With branch management on, the current stypeid must be a single branch; a parent
            // branch is rejected here.
            UIUtils.CheckError(this.Service.IsNotSon(PageParams.GetValue<string>("stypeid")) && SysData.IfSType, "请选择具体的分支机构查看期初值！");
            string fullname = "";
            if (r.ContainsKey("fullname"))
                fullname = r["fullname"].ToString();
            // The summary rows with these two literal names are also refused.
            UIUtils.CheckError(fullname == "所有客户" || fullname == "全部供货商", "不能查看期初！");
            var action = ObjectFactory.Create<PageAction>(typeof(BtypeStartEditAction));
            action.PageParams["typeid"] = r["typeid"];
            action.PageParams["bTypeLx"] = this.Form.bTypeLx.Value.ToString();
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid");
            // Entry is modal. A confirmed Ok reloads the current grid page so the edited balance
            // shows.
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                this.Form.grid.Pager.RefreshPage();
            };
        }
        /// <summary>
        /// 显示往来单位信息
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipBaseTraveler(false).SetTipBase(sender, e);
        }

        public void DoFormLoading(object sender, EventArgs e)
        {
            // The grid configuration id is taken from bTypeLx as an int, so the receivable and
            // payable modes use different grid configurations.
            this.Form.grid.ConfigID = PageParams.GetValue<int>("bTypeLx");
            // Grouping and collapsing are turned on only for the flat-list view.
            if (PageParams.GetValue<string>("ifline", "0") == "1")
            {
                this.Form.grid.AllowGrouping = true;
                this.Form.grid.AllowCollapse = true;
            }
        }

        /// <summary>
        /// 选择分支机构
        /// </summary>
        public void doStypeSelect(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
            // The branch picker's input key comes from two tests: receivable or payable, then flat
            // list or tree. For example, bTypeLx "2" with ifline "1" gives "yinfuline".
            if (PageParams["bTypeLx"].ToString() == "1")
                action.PageParams["input"] = PageParams.GetValue<string>("ifline", "0") == "1" ? "yinshouline" : "yinshoutree";
            else
                action.PageParams["input"] = PageParams.GetValue<string>("ifline", "0") == "1" ? "yinfuline" : "yinfutree";
            action.Form.Ok += (obj, cancel) =>
            {
                IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
                queryParams.Remove("dr");
                IHashObject data = action.Form.SaveData();
                // Storing the chosen branch in this page's parameters, then clearing the grid
                // layer and refreshing the form, reloads the report for that branch.
                PageParams["stypeid"] = data.GetValue<string>("stypeid");
                PageParams["sfullname"] = data.GetValue<string>("sfullname");
                this.Form.grid.ClearLayer();
                this.Form.Refresh();
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// 进入往来线性表
        /// </summary>
        public void doShowLine(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (null == row)
            {
                return;
            }
            // The callback's flag decides the scope: true clears parid so the list covers all
            // partners, and false uses the selected row's typeid as the class to list.
            CommonHelper.GetLineTwoCondition("btype", "typeid", row["typeid"].ToString(), (IsSelectAll) =>
            {
                IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
                queryParams.Remove("dr");
                queryParams["typeid"] = "";
                queryParams["parid"] = IsSelectAll ? "" : row["typeid"];
                queryParams["usercode"] = "";
                queryParams["fullname"] = "";
                queryParams["ifline"] = "1";
                ArApStartBaseAction ac = ObjectFactory.Create<ArApStartBaseAction>(typeof(ArApStartBaseAction));
                queryParams.CopyTo(ac.PageParams);
                ac.ExecuteMDI();

                //把双层框改成单层框，此时应该为单层框
                ac.Form.isLine.Value = 1;
            });
        }

        /// <summary>
        /// 导入期初
        /// </summary>
        public void doImport(object sender, EventArgs e)
        {
            // The import template file follows the mode, and the grid is refreshed after the
            // import call.
            if (PageParams["bTypeLx"].ToString() == "1")
                CommonUtils.RunImport(UserInfo.UserID, "应收期初.xml", this.Form.printGrid);
            else
                CommonUtils.RunImport(UserInfo.UserID, "应付期初.xml", this.Form.printGrid);
            this.Form.grid.Pager.Refresh();
        }
        /// <summary>
        /// 从单据中获取应收/应付期初
        /// </summary>
        public void dobilltoini(object sender, EventArgs e)
        {
            // As with balance entry, copying balances from documents needs a single branch when
            // branch management is on.
            UIUtils.CheckError(this.Service.IsNotSon(PageParams.GetValue<string>("stypeid")) && SysData.IfSType, "请选择具体的分支机构录入期初数据！");
            MessageBoxConfirm.ConfirmOk("系统将把期初单据中应收/应付数据导入！", delegate()
            {
                // The branch id defaults to "00001" when no stypeid parameter is present. The grid
                // reloads only after the success message closes.
                this.Service.BillToArapIni(PageParams.GetValue<string>("stypeid", "00001"), delegate()
                {
                    Galbenia.Windows.Common.MessageBox.Show("引入期初单据数据成功", delegate()
                    {
                        this.Form.grid.Pager.Refresh();
                    });
                });
            });
        }
        /// <summary>
        /// 进入往来对账
        /// </summary>
        public void reonliciate(object sender, EventArgs e)
        {
            var aaction = ObjectFactory.Create<PageAction>(typeof(Ac_ReconciliationAction));
            // With branch management on, the user must first pick exactly one branch, and the
            // reconciliation page opens only from that picker's Ok handler. Without branch
            // management, the page opens at once for the default branch "00001".
            if (SysData.IfSType)
            {
                var action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
                action.PageParams["SingleSel"] = 1;
                action.PageParams["selfverify"] = 1;
                action.PageParams["input"] = "reconcilition";
                action.PageParams["styperequired"] = 1;
                action.ExecuteModal();
                action.Form.Ok += (obj, cancel) =>
                {
                    IHashObject data = action.Form.SaveData();
                    aaction.PageParams["stypeid"] = data.GetValue<string>("stypeid");
                    aaction.PageParams["sfullname"] = data.GetValue<string>("sfullname");
                    // The reconciliation page's type parameter takes this page's bTypeLx
                    // unchanged.
                    aaction.PageParams["type"] = PageParams["bTypeLx"];
                    aaction.ExecuteMDI();
                };
            }
            else
            {
                aaction.PageParams["stypeid"] = "00001";
                aaction.PageParams["sfullname"] = "默认分支机构";
                aaction.PageParams["type"] = PageParams["bTypeLx"];
                aaction.ExecuteMDI();
            }
        }
        /// <summary>
        /// 进入期初单据
        /// </summary>
        public void showdetail(object sender, EventArgs e)
        {
            // The branch check runs before the row check, so a parent branch is refused even when
            // no row is selected.
            UIUtils.CheckError(this.Service.IsNotSon(PageParams.GetValue<string>("stypeid")) && SysData.IfSType, "请选择具体的分支机构！");
            // Nothing opens without a selected row. A row missing typeid passes an empty partner id.
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null)
            {
                return;
            }
            var action = ObjectFactory.Create<PageAction>(typeof(ArApBaseDetailAction));
            // The branch and mode are passed on from this page, and only the partner id comes from
            // the selected row.
            action.PageParams["stypeid"] = PageParams["stypeid"];
            action.PageParams["sfullname"] = PageParams["sfullname"];
            action.PageParams["type"] = PageParams["bTypeLx"];
            action.PageParams["btypeid"] = row.GetValue<string>("typeid", string.Empty);
            action.ExecuteMDI();
        }
    }
}
