// Written after QP_BInteAnsiAction (the flat list of the same balances) for QP_BInteAnsiTreeForm and QP_BInteAnsiInputAction.
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Base;
using CarpaClient.Account;
using CarpaClient.Utils;
using Carpa.Silverlight;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 往来单位余额分析 by the units' classes (a layered grid): the period, branch and currency of
    /// the query at the top; a unit's line, its receivable and payable details and its credit
    /// setting open from the selected row as in the flat list.
    /// </summary>
    public class QP_BInteAnsiTreeAction : ReportBasePager<QP_BInteAnsiTreeForm, QP_BInteAnsiTreeServiceProxy>
    {
        public QP_BInteAnsiTreeAction(QP_BInteAnsiTreeForm form)
            : base(form)
        {
        }

        public QP_BInteAnsiTreeAction()
        {
        }

        protected override QP_BInteAnsiTreeForm CreateForm()
        {
            return GamlReader.LoadForm<QP_BInteAnsiTreeForm>("QP/Stat/QP_BInteAnsiTree.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            ShowConditions();
            Form.stype.IsVisible = SysData.IfSType;
            Form.setCredit.IsVisible = Limit.LIMIT_CREDIT_MANAGE_SET;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_QPBINTEANSI_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QPBINTEANSI_QUERY_PRINT;
        }

        /// <summary>The query's period, branch and currency as the header shows them.</summary>
        private void ShowConditions()
        {
            Form.startdate.Text = PageParams.GetValue<string>("startdate", string.Empty);
            Form.enddate.Text = PageParams.GetValue<string>("enddate", string.Empty);
            string sfullname = PageParams.GetValue<string>("sfullname", string.Empty);
            Form.stype.Text = sfullname == "" ? "所辖分支机构" : sfullname;
            Form.cfullname.Text = PageParams.GetValue<string>("cfullname", string.Empty);
        }

        public void OnLoaded(object sender, EventArgs e)
        {
            doSelectionChanged(sender, e);
        }

        /// <summary>With all currencies (cid 0) the n-columns show, else the plain ones, as in the flat list.</summary>
        public void OnLoading(object sender, EventArgs e)
        {
            bool iszero = PageParams.GetValue<int>("cid", 0) == 0;
            foreach (string field in new string[] { "qctotal", "qcartotal", "arretotal", "artotal", "qcaptotal", "apretotal", "aptotal", "qmtotal" })
            {
                Form.grid.FindColumn(field).IsVisible = !iszero;
                Form.grid.FindColumn("n" + field).IsVisible = iszero;
            }
        }

        /// <summary>The credit setting follows the edit right of the selected unit's kind (client 00001, supplier 00002).</summary>
        public void doSelectionChanged(object sender, EventArgs e)
        {
            if (Form.grid.XWGridState != XWGridState.SHOW)
            {
                Form.setCredit.IsEnabled = false;
                return;
            }
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            string btypeid = row.GetValue<string>("btypeid", string.Empty);
            if (btypeid.StartsWith("00001")) Form.setCredit.IsEnabled = Limit.LIMIT_CLIENT_BASE_EDIT;
            if (btypeid.StartsWith("00002")) Form.setCredit.IsEnabled = Limit.LIMIT_SUPPLY_BASE_EDIT;
        }

        /// <summary>The detail columns can be chosen in the column designer once the data is bound.</summary>
        public void afterdatabind(object sender, EventArgs e)
        {
            foreach (string field in new string[] { "saletotal", "wxtotal", "rectotalinmoney", "buytotalmoney", "paytotalinmoney", "saleinvoicetotal", "buyinvoicetotal" })
            {
                Form.grid.FindColumn(field).DesignVisible = true;
                Form.grid.FindColumn("n" + field).DesignVisible = true;
            }
        }

        /// <summary>The summary row came with the layer: the selected row's buttons follow it again.</summary>
        public void onSummaryLoaded(object sender, EventArgs e)
        {
            doSelectionChanged(sender, e);
        }

        /// <summary>New conditions from the input page (notre 1), and the grid queried with them.</summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP_BInteAnsiInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject param = action.Form.SaveData(false, true);
                param["containysyf"] = Convert.ToString(param["containysyf"]) == "True" ? "1" : "0";
                param.CopyTo(PageParams);
                ShowConditions();
                GridPagerRefresh.doGridPagerRefresh(param, null, null, Form.grid);
            };
        }

        /// <summary>The selected class's units as the flat list.</summary>
        public void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("btype", "btypeid", "btypeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(QP_BInteAnsiAction)));
        }

        /// <summary>信用额度设置 of the selected unit.</summary>
        public void doCreditSet(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            UIUtils.CheckError(row.GetValue("deleted") == "True", "该基本信息已经被停用，无法设置信用额度");
            IHashObject data = new HashObject();
            data["stypeid"] = PageParams["stypeid"];
            data["btypeid"] = row.GetValue("btypeid");
            data["bfullname"] = row.GetValue("btypeid_fullname");
            data["fromBInteAnsi"] = "BInteAnsi";
            data["stypename"] = PageParams["sfullname"];
            data["btypename"] = data["bfullname"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BtypeCreditSetAction));
            new ActionFormEvent().doExecuteModal(action, data, Form);
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }

        /// <summary>应收已收情况 of the selected unit.</summary>
        public void doShowARDetail(object sender, EventArgs e)
        {
            ShowArApDetail("a", 1);
        }

        /// <summary>应付已付情况 of the selected unit.</summary>
        public void doShowAPDetail(object sender, EventArgs e)
        {
            ShowArApDetail("b", 2);
        }

        /// <summary>往来单位已收已付明细表 of the selected unit.</summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject data = SelectedConditions();
            if (data == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApAnsiDetailAction));
            data.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public void doShowTips(object sender, EventArgs e)
        {
            Galbenia.Windows.Common.MessageBox.Show("往来期初余额：报表查询的开始时间之前往来单位余额情况" + "\n" +
                            "往来期末结余：报表查询的截止日期往来单位余额情况" + "\n" +
                            "往来期初余额=期初余额(应收)-期初余额(应付)" + "\n" +
                            "应收余额=期初余额(应收)+本期发生(应收)" + "\n" +
                            "应付余额=期初余额(应付)+本期发生(应付)" + "\n" +
                            "往来期末结余=应收余额—应付余额" + "\n" +
                            "其他字段为报表取数日期范围内业务数据汇总说明，不参与本报表数据关联逻辑计算");
        }

        private void ShowArApDetail(string flag, int ntype)
        {
            IHashObject data = SelectedConditions();
            if (data == null) return;
            data["flag"] = flag;
            data["typeid"] = data["btypeid"];
            data["ntype"] = ntype;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction));
            data.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        /// <summary>The query's conditions with the selected unit; null without a selected row.</summary>
        private IHashObject SelectedConditions()
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return null;
            IHashObject data = new HashObject();
            data["startdate"] = PageParams["startdate"];
            data["enddate"] = PageParams["enddate"];
            data["stypeid"] = PageParams["stypeid"];
            data["sfullname"] = PageParams["sfullname"];
            data["btypeid"] = row["btypeid"];
            data["includepre"] = PageParams["containysyf"];
            data["cid"] = PageParams.GetValue<int>("cid", 0);
            data["cfullname"] = PageParams.GetValue<string>("cfullname", String.Empty);
            return data;
        }
    }
}
