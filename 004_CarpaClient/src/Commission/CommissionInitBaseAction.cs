// Written after its form (CommissionInitBaseForm), its callers (the commission opening menus and guides, which give type 140 委托 / 144 受托, btypeid, stypeid, searchMode) and its twin ArApStartBaseAction (the opening page of the same kind: edit on double-click, query range, import, refresh on Ok).
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Serial;
using CarpaClient.ImportOCX;
using CarpaServer.Commission.Proxy;

namespace CarpaClient.Commission
{
    /// <summary>
    /// The opening kinds of this page (PageParams["type"]), read from its callers: 受托库存期初 is 144.
    /// </summary>
    public enum CommissionInitType
    {
        CommissionObtainCysStockInit = SaleBusinessTypeEx.ST_INITIAL,
    }

    /// <summary>
    /// 委托/受托代销期初（Commission/CommissionInitBase.gaml）：type 140 委托，144 受托
    /// </summary>
    public class CommissionInitBaseAction : ReportBasePager<CommissionInitBaseForm, CommissionInitBaseServiceProxy>
    {
        private string Type
        {
            get { return PageParams.GetValue<string>("type", "140"); }
        }

        public void doLoading(object sender, EventArgs e)
        {
            Form.Title = Type == "140" ? "委托代销期初" : "受托代销期初";
            Form.commissionLabel.Text = Form.Title;
            Form.btnReportName.ReportName = Form.Title;
        }

        /// <summary>
        /// 由导入入口打开（dr）时直接导入
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            SetImportEnabled(PageParams.GetValue<string>("stypeid", ""));
            if (PageParams.GetValue<string>("dr", "") == "dr")
                doInitInport(sender, e);
        }

        /// <summary>
        /// 分支机构或结算单位选定后按其重新查询
        /// </summary>
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        /// <summary>
        /// 分支机构改变：已开账的机构不能导入期初
        /// </summary>
        public void doChangeImportBtn(object sender, EventArgs e)
        {
            SetImportEnabled(Form.SaveData().GetValue<string>("stypeid", ""));
        }

        private void SetImportEnabled(string stypeid)
        {
            if (string.IsNullOrEmpty(stypeid)) return;
            Service.IsIniSflag(stypeid, delegate(bool iniFlag)
            {
                Form.btnInitImport.IsEnabled = !iniFlag;
            });
        }

        /// <summary>
        /// 确定：按界面条件重新查询
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            Form.SaveData().CopyTo(queryParams, true);
            Form.grid.Pager.Refresh(queryParams);
        }

        /// <summary>
        /// 双击或修改：打开期初录入（Js_EditStartBase），确定后刷新
        /// </summary>
        public void doEditStart(object sender, EventArgs e)
        {
            IHashObject r = Form.grid.SelectedRowData;
            if (r == null) return;
            UIUtils.CheckError(r.GetValue<int>("sonnum", 0) > 0, "大类商品不能查看期初！");
            string stypeid = Form.SaveData().GetValue<string>("stypeid", PageParams.GetValue<string>("stypeid", ""));
            UIUtils.CheckError(Service.IsNotSon(stypeid) && SysData.IfSType, "请选择具体的分支机构查看期初值！");
            var action = ObjectFactory.Create<PageAction>(typeof(Js_EditStartBaseAction));
            action.PageParams["typeid"] = r["typeid"];
            action.PageParams["btypeid"] = r.GetValue<string>("btypeid", PageParams.GetValue<string>("btypeid", ""));
            action.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", "");
            action.PageParams["stypeid"] = stypeid;
            action.PageParams["type"] = Type;
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                Form.grid.Pager.RefreshPage();
            };
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipBaseTraveler(false).SetTipBase(sender, e);
        }

        /// <summary>
        /// 显示/不显示数量为零的商品
        /// </summary>
        public void doShowZero(object sender, EventArgs e)
        {
            int zero = Form.grid.Pager.QueryParams.GetValue<int>("Zero", 0) == 0 ? 1 : 0;
            Form.showZero.Value = zero;
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["Zero"] = zero;
            Form.grid.Pager.Refresh(queryParams);
        }

        /// <summary>
        /// 选中商品的序列号分布（ShowStSerialCountBase）
        /// </summary>
        public void doSerialDist(object sender, EventArgs e)
        {
            IHashObject r = Form.grid.SelectedRowData;
            if (r == null) return;
            OpenForProduct(typeof(ShowStSerialCountBaseAction), r["typeid"]);
        }

        /// <summary>
        /// 选中商品的代销商品分布
        /// </summary>
        public void doPDistOne(object sender, EventArgs e)
        {
            IHashObject r = Form.grid.SelectedRowData;
            if (r == null) return;
            OpenForProduct(typeof(Js_StartProductDistBaseAction), r["typeid"]);
        }

        /// <summary>
        /// 全部商品的代销商品分布
        /// </summary>
        public void doPDistAll(object sender, EventArgs e)
        {
            OpenForProduct(typeof(Js_StartProductDistBase1Action), "00000");
        }

        private void OpenForProduct(Type actionType, object ptypeid)
        {
            PageAction action = ObjectFactory.Create<PageAction>(actionType);
            action.PageParams["ptypeid"] = ptypeid;
            action.PageParams["type"] = Type;
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            action.ExecuteMDI();
        }

        /// <summary>
        /// 选中商品的期初序列号（SerialStart；同借欠期初的填写序列号，行的字段带入）
        /// </summary>
        public void doEditSerial(object sender, EventArgs e)
        {
            IHashObject rst = Form.grid.SelectedRowData;
            if (rst == null) return;
            UIUtils.CheckError(rst.GetValue<int>("sonnum") > 0, "大类商品不允许录入序列号！！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.SerialStartAction));
            rst["querySerial"] = "";
            rst.CopyTo(action.PageParams);
            action.PageParams["ptypeid"] = rst["typeid"];
            action.ExecuteModal();
        }

        /// <summary>
        /// 按编号、名称范围查询（同往来期初）
        /// </summary>
        public void doQueryCond(object sender, EventArgs e)
        {
            CommonHelper.GetBasePtypeFilterRange("ptype", (usercode, fullname) =>
            {
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["userCode"] = usercode;
                queryParams["fullName"] = fullname;
                queryParams["searchMode"] = "";
                var action = ObjectFactory.Create<PageAction>(typeof(CommissionInitBaseAction));
                queryParams.CopyTo(action.PageParams);
                action.ExecuteMDI();
            });
        }

        /// <summary>
        /// 提示：期初录入的系统重要提示（同借欠期初）
        /// </summary>
        public void doTishi(object sender, EventArgs e)
        {
            UIUtils.CheckAlert(true, "▋▋▋ 系统重要提示 ▋▋▋\n\n ★ 1、本系统中借欠账目记账外库存,与账面库存没有直接关系,故“库存期初数量”与“借欠期初数量”没有任何加减关系,需分开分别录入。 \n\n ★ 2、委托代销属已出库性质,故“委托代销期初数量”与“库存期初”无关。\n\n ★ 3、受托代销在库的商品，需在库存期初手动增加对应数量、成本和相关信息；同时在受托期初中录入未结算的受托代销商品数量和金额。\n\n★★★ 以上所述,在期初录入时敬请注意！");
        }

        /// <summary>
        /// 导入期初（同借欠期初的导入；模板按导入入口的名称：委托/受托库存期初）
        /// </summary>
        public void doInitInport(object sender, EventArgs e)
        {
            IHashObject item = new HashObject();
            item.Add(ConfigKeyData.UserID, UserInfo.UserID);
            item.Add(ConfigKeyData.IsCargoEnabled, UserConfig.mngcargospace);
            item.Add(ConfigKeyData.IsFreeItemEnable, SysData.IsFreeItem);
            item.Add(ConfigKeyData.IsGoodsNumberEnabled, UserConfig.IfUseGoodsNumber);
            item.Add(ConfigKeyData.IsMutliUnitEnabled, UserConfig.DoubleUnit);
            ImportUtils.SendConfigData(Type == "140" ? "委托库存期初模板.xml" : "受托库存期初模板.xml", ImportUtils.Add(item));
            Form.grid.Pager.Refresh();
        }

        /// <summary>
        /// 期初序列号检查（InitSerialDeal）
        /// </summary>
        public void doShowInitSerialDeal(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(InitSerialDealAction));
            action.PageParams["type"] = Type;
            action.ExecuteMDI();
        }

        /// <summary>
        /// 清除期初：先问服务器有无权限（空为可），再清除并刷新
        /// </summary>
        public void ClearInit(object sender, EventArgs e)
        {
            string stypeid = PageParams.GetValue<string>("stypeid", "");
            Service.CheckClearInitRight(stypeid, Type, delegate(string message)
            {
                UIUtils.CheckError(!string.IsNullOrEmpty(message), message);
                Service.ClearInit(stypeid, Type, delegate(string result)
                {
                    UIUtils.CheckError(!string.IsNullOrEmpty(result), result);
                    Form.grid.Pager.Refresh();
                });
            });
        }

        public override bool ExportLimit()
        {
            return Type == "140" ? Limit.LIMIT_COMMISSION_STOCK_WT_START_REPORT : Limit.LIMIT_COMMISSION_STOCK_ST_START_REPORT;
        }

        public override bool PrintLimit()
        {
            return Type == "140" ? Limit.LIMIT_COMMISSION_STOCK_WT_START_PRINT : Limit.LIMIT_COMMISSION_STOCK_ST_START_PRINT;
        }

        public CommissionInitBaseAction(CommissionInitBaseForm form) : base(form) { }

        public CommissionInitBaseAction() { }

        protected override CommissionInitBaseForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionInitBaseForm>("Commission/CommissionInitBase.gaml");
        }
    }
}
