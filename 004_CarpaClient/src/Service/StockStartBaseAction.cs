using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Service.Proxy;
using SelneFen.Service;

// Written for the opening-stock page (库存期初, ~/Service/StockStartBase.gaml) that the warehouse
// pickers and the stock status inputs open, and its form SelneFen/Service/StockStartBaseForm: after
// PhysicalStockAction (the physical-stock twin: line view, editors, serials, distribution, import),
// the loading/loaded steps after WxStockInitBaseAction, the account save on StockStartBaseService,
// the notice of Js_LendStarBaseAction, the rights of StockFingerStarBaseAction.

namespace CarpaClient.Service
{
    /// <summary>
    /// 库存期初
    /// </summary>
    public class StockStartBaseAction : ReportBasePager<StockStartBaseForm, StockStartBaseServiceProxy>
    {
        public StockStartBaseAction(StockStartBaseForm form) : base(form)
        {
        }

        public StockStartBaseAction()
        {
        }

        protected override StockStartBaseForm CreateForm()
        {
            return GamlReader.LoadForm<StockStartBaseForm>("Service/StockStartBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.inicanmodify.Value = SysData.iniCanModify;
            Form.ktypeid.Value = PageParams.GetValue<string>("ktypeid", "");
            Form.costing.Value = SysData.Costing;
            Form.editStartEnabled.Value = ServerContext["IsEnabled"];
            Form.typePath.Text = (PageParams.GetValue<string>("ktypeid", "") == "" ? "所辖仓库（当前）" : PageParams.GetValue<string>("ktypename", "") + "（当前）");
            Form.btnImport.IsVisible = Limit.LIMIT_INI_GOODS_REPORTIN;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_INI_GOODS_REPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INI_GOODS_PRINT;
        }

        /// <summary>
        /// 线性表打开时：标题加上“线性表”，不显示上一层/下一层、线性表、引入条件与引入
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            if (PageParams.GetValue<string>("ifline", "") != "1") return;
            string str = "线性表";
            Form.Title += str;
            Form.repName.Text += str;
            Form.PrintObject.ReportName += str;
            Form.btnPre.IsVisible = false;
            Form.btnNext.IsVisible = false;
            Form.showLine.IsVisible = false;
            Form.queryCond.IsVisible = false;
            Form.btnImport.IsVisible = false;
        }

        /// <summary>
        /// 仓库已建账（服务端 IsEnabled 为假）时不能修改期初，也不能引入
        /// </summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            bool enabled = Convert.ToBoolean(Form.editStartEnabled.Value);
            Form.BtnEdit.IsEnabled = enabled;
            Form.btnImport.IsEnabled = enabled;
        }

        internal void doShowLine(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            CommonHelper.GetLineTwoCondition("ptype", "typeid", row["typeid"].ToString(), delegate(bool IsSelectAll)
            {
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams.Remove("dr");
                queryParams["typeid"] = IsSelectAll ? "" : row["typeid"];
                queryParams["usercode"] = "";
                queryParams["fullname"] = "";
                queryParams["ifline"] = "1";
                OpenLine(queryParams);
            });
        }

        /// <summary>
        /// 引入查询条件：按编号、名称范围打开线性表
        /// </summary>
        internal void doQueryCond(object sender, EventArgs e)
        {
            CommonHelper.GetBasePtypeFilterRange("ptype", delegate(string usercode, string fullname)
            {
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams.Remove("dr");
                queryParams["typeid"] = "";
                queryParams["usercode"] = usercode;
                queryParams["fullname"] = fullname;
                queryParams["ifline"] = "1";
                OpenLine(queryParams);
            });
        }

        private void OpenLine(IHashObject queryParams)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(StockStartBaseAction));
            queryParams.CopyTo(page.PageParams);
            page.ExecuteMDI();
        }

        /// <summary>
        /// 编辑商品期初：只在某一个仓库、最末级商品上修改；按批次计价（先进先出、后进先出等）或启用
        /// 有效期、生产日期、货位、现存量、自由项时用批次明细页 PtypeStartEdit1NAction，否则用 PtypeStartEditAction
        /// </summary>
        internal void doEditStart(object sender, EventArgs e)
        {
            string ktypeid = Form.ktypeid.Value.ToString();
            if (ktypeid == "" || ktypeid.IndexOf(",") > -1) return;
            IHashObject modifyData = Form.grid.SelectedRowData;
            if (modifyData == null) return;
            UIUtils.CheckError((modifyData.GetValue<int>("sonnum") > 0), "大类商品不允许修改！");
            if (modifyData.GetValue<int>("ksonnum") > 0) UIUtils.CheckError(true, "大类仓库不能修改期初！");

            string typeid = modifyData["typeid"].ToString();
            bool goodsNoCargoItem = Service.GoodsNoCargoItemEnable(typeid, new bool[0]);
            PageAction edit;
            if (SysData.Costing == 0 && !UserConfig.IfUseValidDate && !UserConfig.IfUseProduceDate && !goodsNoCargoItem)
            {
                edit = ObjectFactory.Create<PageAction>(typeof(PtypeStartEditAction));
            }
            else
            {
                edit = ObjectFactory.Create<PageAction>(typeof(PtypeStartEdit1NAction));
                edit.PageParams["costing"] = Form.costing.Value;
            }
            edit.PageParams["ktypeid"] = ktypeid;
            edit.PageParams["ktypename"] = PageParams.GetValue<string>("ktypename", string.Empty);
            edit.PageParams["typeid"] = typeid;
            edit.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            edit.ExecuteModal();
            edit.Form.Ok += delegate(object sx, System.ComponentModel.CancelEventArgs ex) { Form.grid.Pager.RefreshPage(); };
        }

        /// <summary>
        /// 编辑序列号期初（普通库存：dxType 为空）
        /// </summary>
        internal void doEditSerial(object sender, EventArgs e)
        {
            IHashObject serialData = Form.grid.SelectedRowData;
            if (serialData == null) return;
            UIUtils.CheckError((serialData.GetValue<int>("sonnum") > 0), "大类商品不允许录入序列号！！");
            string ktypeid = Form.ktypeid.Value.ToString();
            UIUtils.CheckError((ktypeid == "" || ktypeid.IndexOf(",") > -1), "选择具体的某一个仓库才能建立序列号期初！");
            UIUtils.CheckError((serialData.GetValue<int>("ksonnum") > 0), "大类仓库不允许录入序列号！");

            IHashObject hashGetSerial = new HashObject();
            hashGetSerial["ptypeid"] = serialData["typeid"];
            hashGetSerial["ktypeid"] = ktypeid;
            Service.GetSerial(hashGetSerial, delegate(IHashObject result)
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialStartAction));
                action.PageParams["ptypeid"] = serialData["typeid"].ToString();
                action.PageParams["ktypeid"] = ktypeid;
                action.PageParams["dxType"] = "";
                action.PageParams["btypeName"] = "";
                action.PageParams["toKtypeid"] = ktypeid;
                action.PageParams["querySerial"] = "";
                action.PageParams["stypeid"] = Service.GetStypeid(ktypeid);
                action.PageParams["state"] = 1;
                action.ExecuteModal();
                action.Form.Ok += delegate(object sx, System.ComponentModel.CancelEventArgs ex) { Form.grid.Pager.RefreshPage(); };
            });
        }

        /// <summary>
        /// 库存分布查询
        /// </summary>
        internal void ShowStockDis(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            UIUtils.CheckError((row.GetValue<int>("sonnum") > 0), "节点商品不允许查看库存分布！");
            PageAction stockDis = ObjectFactory.Create<PageAction>(typeof(j_StockDistributeBaseAction));
            stockDis.PageParams["ptypeid"] = row["typeid"].ToString();
            stockDis.PageParams["nType"] = "2";
            stockDis.PageParams["endDate"] = "";
            stockDis.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            stockDis.ExecuteMDI();
        }

        /// <summary>
        /// 更新科目存货期初：仓库所属分支机构的库存期初金额记入其存货科目的期初
        /// </summary>
        internal void btnExportSaveAccountClick(object sender, EventArgs e)
        {
            string stypeid = PageParams.GetValue<string>("stypeid", "");
            if (stypeid == "")
                stypeid = Service.GetStypeid(Form.ktypeid.Value.ToString());
            Service.TranSaveAccount(stypeid, delegate(bool result)
            {
                Form.grid.Pager.RefreshPage();
            });
        }

        /// <summary>
        /// 期初录入提示（借欠期初页的同一提示）
        /// </summary>
        internal void doTishi(object sender, EventArgs e)
        {
            new CarpaClient.LendBorrow.Js_LendStarBaseAction().doTishi(sender, e);
        }

        /// <summary>
        /// 引入数据：库存期初模板（模板按页名命名，同实物库存期初、借欠期初的模板）
        /// </summary>
        internal void doImport(object sender, EventArgs e)
        {
            IHashObject config = new HashObject();
            config.Add(ConfigKeyData.UserID, UserInfo.UserID);
            config.Add(ConfigKeyData.IsCargoEnabled, UserConfig.mngcargospace);
            config.Add(ConfigKeyData.IsFreeItemEnable, SysData.IsFreeItem);
            config.Add(ConfigKeyData.IsGoodsNumberEnabled, UserConfig.IfUseGoodsNumber);
            config.Add(ConfigKeyData.IsMutliUnitEnabled, UserConfig.DoubleUnit);
            config.Add(ConfigKeyData.Costing, SysData.Costing);
            config.Add(ConfigKeyData.AllowNegativeStock, SysData.AllowNegativeStock);
            config.Add(ConfigKeyData.mngSerial, UserConfig.mngSerial);
            config.Add(ConfigKeyData.serialRelation, UserConfig.serialRelation);
            config.Add(ConfigKeyData.PriceRound, DigitConfig.GetRountDigit(DigitType.Price));
            config.Add(ConfigKeyData.QtyRound, DigitConfig.GetRountDigit(DigitType.Qty));
            config.Add(ConfigKeyData.IsInvoice, SysData.IsInvoice);
            config.Add(ConfigKeyData.IsProduceDate, UserConfig.IfUseProduceDate);
            config.Add(ConfigKeyData.IsValidDate, UserConfig.IfUseValidDate);
            ImportUtils.SendConfigData("库存期初模板.xml", ImportUtils.Add(config));
            Form.grid.Pager.Refresh();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipBaseTraveler sb = new SetTipBaseTraveler(true);
            sb.SetTipBase(sender, e);
        }

        /// <summary>
        /// 选中行改变时设置序列号按钮（同 PhysicalStockAction.OnSelectionChanged：启用序列号关联且
        /// 没有生产日期、有效期、现存量、货位时显示）
        /// </summary>
        internal void OnSelectionChanged(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;
            if (UserConfig.serialRelation && bool.Parse(ServerContext["serialVisible"].ToString()))
            {
                Form.btnSerial.IsVisible = !UserConfig.IfUseProduceDate && !UserConfig.IfUseValidDate && !UserConfig.IfUseGoodsNumber && !UserConfig.mngcargospace
                    && !Service.CargoItemEnable(row.GetValue<string>("typeid", string.Empty));
            }
        }
    }
}
