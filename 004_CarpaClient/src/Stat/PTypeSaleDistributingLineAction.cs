using System;
using System.Collections.Generic;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient.Common;
using SelneFen.Stat;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 商品销售分布线性表：PTypeSaleDistributingListAction.doShowLine 与条件页（选了商品时）打开，
    /// 行为商品、列为所选维度（"nflag"：B 单位、D 部门、K 仓库、E 职员、AREA 地区）的各项；
    /// 处理同树型表 PTypeSaleDistributingListAction。参数按打开方的写法：startDate、endDate、
    /// dTypeId/bTypeId/dealbtypeid/eTypeId/kTypeId/areatypeid、billType、nType、Stypeid。
    /// </summary>
    public class PTypeSaleDistributingLineAction : ReportBasePager<PTypeSaleDistributingLineForm, PTypeSaleDistributingLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            base.Form.lblStartDate.Text = base.PageParams.GetValue<string>("startDate", "");
            base.Form.lblendDate.Text = base.PageParams.GetValue<string>("endDate", "");
            string pgLabel = "";
            switch (base.PageParams.GetValue<string>("nflag", ""))
            {
                case "B":
                    pgLabel = "单位信息";
                    break;
                case "D":
                    pgLabel = "部门信息";
                    break;
                case "K":
                    pgLabel = "仓库信息";
                    break;
                case "E":
                    pgLabel = "职员信息";
                    break;
                case "AREA":
                    pgLabel = "地区信息";
                    break;
            }
            base.Form.pgCustomer.SummaryLabel = pgLabel;
            base.Form.Dispatcher.BeginInvoke(fpg);
        }

        /// <summary>
        /// 导出权限按维度（同树型表）
        /// </summary>
        public override bool ExportLimit()
        {
            Dictionary<string, bool> dics = new Dictionary<string, bool>();
            dics.Add("B", Limit.LIMIT_BTYPE_SALE_DIST_EXPORT);
            dics.Add("D", Limit.LIMIT_DEPARTMENT_SALE_DIST_EXPORT);
            dics.Add("K", Limit.LIMIT_KTYPE_SALE_DIST_EXPORT);
            dics.Add("E", Limit.LIMIT_EMPLOYEE_SALE_DIST_EXPORT);
            dics.Add("AREA", Limit.LIMIT_AREATYPE_SALE_DIST_EXPORT);
            bool isLimit;
            return dics.TryGetValue(base.PageParams.GetValue<string>("nflag", ""), out isLimit) ? isLimit : true;
        }

        /// <summary>
        /// 打印权限按维度（同树型表）
        /// </summary>
        public override bool PrintLimit()
        {
            Dictionary<string, bool> dics = new Dictionary<string, bool>();
            dics.Add("B", Limit.LIMIT_BTYPE_SALE_DIST_PRINT);
            dics.Add("D", Limit.LIMIT_DEPARTMENT_SALE_DIST_PRINT);
            dics.Add("K", Limit.LIMIT_KTYPE_SALE_DIST_PRINT);
            dics.Add("E", Limit.LIMIT_EMPLOYEE_SALE_DIST_PRINT);
            dics.Add("AREA", Limit.LIMIT_AREATYPE_SALE_DIST_PRINT);
            bool isLimit;
            return dics.TryGetValue(base.PageParams.GetValue<string>("nflag", ""), out isLimit) ? isLimit : true;
        }

        public void doInput(object sender, EventArgs e)
        {
            IHashObject paramInput = new HashObject();
            paramInput["nflag"] = base.Form.PageParams["nflag"];
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(PTypeSaleDistributingInputAction)), paramInput, base.Form);
        }

        /// <summary>
        /// 所选维度的项目（打开方按 nflag 放在不同的键下）
        /// </summary>
        private string BaseTypeId(IHashObject para)
        {
            switch (para.GetValue<string>("nflag", ""))
            {
                case "D":
                    return para.GetValue<string>("dTypeId", "");
                case "B":
                    return para.GetValue<string>("dealbtypeid", "");
                case "E":
                    return para.GetValue<string>("eTypeId", "");
                case "K":
                    return para.GetValue<string>("kTypeId", "");
                case "AREA":
                    return para.GetValue<string>("areatypeid", "");
            }
            return "";
        }

        /// <summary>
        /// 商品的销售分布明细（同树型表：先选维度中的一项，再打开明细）
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject data = base.Form.grid.SelectedRowData;
            if (data == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(SearchMoreInfoAllAction));
            Form actionForm = action.Form;
            IHashObject hashParams = base.Form.grid.Pager.QueryParams;
            action.PageParams.Add("strFlag", hashParams["nflag"]);
            action.PageParams.Add("strBaseId", BaseTypeId(hashParams));

            action.ExecuteModal();
            actionForm.Ok += (sendDetail, eDetail) =>
            {
                IHashObject formData = actionForm.SaveData();

                PageAction act = ObjectFactory.Create<PageAction>(typeof(PTypeSaleDistributingDetailAction));
                IHashObject p = new HashObject();
                p["startDate"] = hashParams["startDate"];
                p["endDate"] = hashParams["endDate"];
                p["ptypeid"] = data["typeid"];
                p["strBaseId"] = formData["typeid"];
                p["nflag"] = hashParams["nflag"];
                p["billtype"] = hashParams["billType"];
                p["nType"] = hashParams["nType"];
                p["Stypeid"] = hashParams["Stypeid"];
                p["ptypecategoryid"] = hashParams["ptypecategoryid"];
                p["queryptypeids"] = string.IsNullOrEmpty(hashParams.GetValue<string>("queryptypeids")) ? "" : hashParams.GetValue<string>("queryptypeids");
                p["btypeid"] = hashParams.GetValue<string>("nflag", "") == "B" ? hashParams.GetValue<string>("bTypeId", "") : "";
                act.PageParams = p;
                act.ExecuteMDI();
            };
        }

        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doPagerIndexChanged(sender as DataPager, "bpageno", this.Form.grid);
        }

        public void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, this.Form.pgCustomer);
        }

        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的分布状况，本打印最多提供打印256列，如果数据量大" + "\n\n"
                        + "可能导致打印管理器无法响应，是否继续？",
                        delegate ()
                        {
                            (((sender) as Button).Action as IAction).Execute();
                        });
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipFatherListTraveler().Set(sender, e);
        }

        public void doLoading(object sender, EventArgs e)
        {
            int configid = 0;
            switch (base.PageParams.GetValue<string>("nflag", ""))
            {
                case "B":
                    configid = 1;
                    break;
                case "D":
                    configid = 2;
                    break;
                case "K":
                    configid = 3;
                    break;
                case "E":
                    configid = 4;
                    break;
                case "AREA":
                    configid = 5;
                    break;
            }
            base.Form.grid.ConfigID = configid;
        }

        public void doonchange(object sender, EventArgs e)
        {
            IHashObject para = base.Form.SaveData();
            para["unitconvert"] = (bool)base.Form.unit.Value + "";
            base.Form.grid.Pager.Refresh(para);
        }

        internal void doorderyby(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(DistributingOrderbyAction));
            action.ExecuteModal();
            action.Form.Ok += (sendSort, eSort) =>
            {
                IHashObject data = action.Form.SaveData();
                this.PageParams["sort"] = data["sort"];
                this.PageParams["ck"] = data["ck"];
                GridPagerRefresh.doGridPagerRefresh(this.PageParams, null, null, this.Form.grid);
            };
        }

        public PTypeSaleDistributingLineAction(PTypeSaleDistributingLineForm form) : base(form) { }

        public PTypeSaleDistributingLineAction() : base() { }

        protected override PTypeSaleDistributingLineForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PTypeSaleDistributingLineForm>("Stat/PTypeSaleDistributingLine.gaml");
        }

        private void fpg()
        {
            try
            {
                base.Form.grid.Pager.AutoDisableFormWhenLoading = true;
            }
            catch (Exception)
            { }
        }
    }
}
