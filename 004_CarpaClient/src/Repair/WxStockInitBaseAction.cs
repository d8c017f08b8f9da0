using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.Service;
using CarpaClient.Utils;
using CarpaServer.Repair.Proxy;

namespace CarpaClient.Repair
{
    /// <summary>
    /// 维修仓库期初（维修商品在维修仓库的期初库存）：实物库存期初 PhysicalStockAction 的维修版，
    /// 编辑页为 WxPtypeStartEditAction（只录数量）或 SelneFen.Repair.WxStockInitEditGridAction（批次明细）
    /// </summary>
    public class WxStockInitBaseAction : ReportBasePager<WxStockInitBaseForm, WxStockInitBaseServiceProxy>
    {
        public WxStockInitBaseAction(WxStockInitBaseForm form) : base(form) { }

        public WxStockInitBaseAction() { }

        protected override WxStockInitBaseForm CreateForm()
        {
            return GamlReader.LoadForm<WxStockInitBaseForm>("Repair/WxStockInitBase.gaml");
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_INI_GOODSSTOCKS_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return SelneFen.Limit.LIMIT_WX_INI_GOODSSTOCKS_QUERY_PRINT;
        }

        /// <summary>
        /// 线性表（查询条件引入）打开时不显示层级的上一层/下一层与引入
        /// </summary>
        public void DoFormLoading(object sender, EventArgs e)
        {
            if (PageParams.GetValue<string>("ifLine", "0") != "1") return;
            Form.Title += "线性表";
            Form.btnPre.IsVisible = false;
            Form.btnNext.IsVisible = false;
            Form.btnImport.IsVisible = false;
        }

        /// <summary>
        /// 仓库已建账（服务端 IsEnabled 为假）时不能修改期初，也不能引入
        /// </summary>
        public void OnLoaded(object sender, EventArgs e)
        {
            bool enabled = !ServerContext.VariableExists("IsEnabled") || Convert.ToBoolean(ServerContext["IsEnabled"]);
            Form.modifyStart.IsEnabled = enabled;
            Form.btnImport.IsEnabled = enabled;
        }

        /// <summary>
        /// 选择维修仓库后按该仓库重新查询
        /// </summary>
        public void doStockSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["ktypeid"] = Form.ktype.Value;
            PageParams["ktypeid"] = Form.ktype.Value;
            PageParams["ktypename"] = Form.ktype.Text;
            Form.grid.Pager.Refresh(queryParams);
        }

        private string CurrentKtypeid()
        {
            return Convert.ToString(Form.ktype.Value ?? PageParams.GetValue<string>("ktypeid", ""));
        }

        /// <summary>
        /// 编辑商品期初（同 PhysicalStockAction.doEditStart：只在某一个维修仓库、最末级商品上修改；
        /// 启用有效期、生产日期、货位或现存量时用批次明细页）
        /// </summary>
        public void doEditStart(object sender, EventArgs e)
        {
            string ktypeid = CurrentKtypeid();
            if (ktypeid == "" || ktypeid == "00000" || ktypeid.IndexOf(",") > -1) return;
            IHashObject modifyData = Form.grid.SelectedRowData;
            if (modifyData == null) return;
            UIUtils.CheckError((modifyData.GetValue<int>("sonnum") > 0), "大类商品不允许修改！");
            if (modifyData.GetValue<int>("ksonnum") > 0) UIUtils.CheckError(true, "大类仓库不能修改期初！");

            bool ifusegoodsnum = modifyData.GetValue<bool>("ifusegoodsnum");
            PageAction edit;
            if (!UserConfig.IfUseValidDate && !UserConfig.IfUseProduceDate && !UserConfig.mngcargospace && !ifusegoodsnum)
                edit = ObjectFactory.Create<PageAction>(typeof(WxPtypeStartEditAction));
            else
                edit = ObjectFactory.Create<PageAction>(typeof(SelneFen.Repair.WxStockInitEditGridAction));
            edit.PageParams["ktypeid"] = ktypeid;
            edit.PageParams["ktypename"] = PageParams.GetValue<string>("ktypename", string.Empty);
            edit.PageParams["typeid"] = modifyData["typeid"].ToString();
            edit.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            edit.ExecuteModal();
            edit.Form.Ok += delegate(object sx, System.ComponentModel.CancelEventArgs ex) { Form.grid.Pager.RefreshPage(); };
        }

        /// <summary>
        /// 编辑序列号期初（同 WxStockInitEditGridAction 的序列号录入：维修库存中的序列号）
        /// </summary>
        public void doEditSerial(object sender, EventArgs e)
        {
            IHashObject serialData = Form.grid.SelectedRowData;
            if (serialData == null) return;
            UIUtils.CheckError((serialData.GetValue<int>("sonnum") > 0), "大类商品不允许录入序列号！！");
            string ktypeid = CurrentKtypeid();
            UIUtils.CheckError((ktypeid == "" || ktypeid == "00000" || ktypeid.IndexOf(",") > -1), "选择具体的某一个仓库才能建立序列号期初！");
            UIUtils.CheckError((serialData.GetValue<int>("ksonnum") > 0), "大类仓库不允许录入序列号！");

            IHashObject validData = new HashObject();
            validData["ptypeid"] = serialData["typeid"];
            validData["ktypeid"] = ktypeid;
            validData["dxType"] = "165";
            validData["btypeName"] = validData["toKtypeid"] = validData["querySerial"] = string.Empty;
            Service.GetSerial(validData, delegate(IHashObject result)
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialStartAction));
                validData.CopyTo(action.PageParams);
                action.PageParams["toKtypeid"] = ktypeid;
                action.PageParams["stypeid"] = Service.GetStypeid(ktypeid);
                action.PageParams["state"] = SelneFen.SearchState.Repair;
                action.ExecuteModal();
            });
        }

        /// <summary>
        /// 维修品库存期初分布（j_StockDistributeBaseAction 的维修品类型）
        /// </summary>
        public void ShowStockDis(object sender, EventArgs e)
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
        /// 引入查询条件：按编号、名称范围打开线性表
        /// </summary>
        public void doQueryCond(object sender, EventArgs e)
        {
            CommonHelper.GetBasePtypeFilterRange("ptype", delegate(string usercode, string fullname)
            {
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams.Remove("dr");
                queryParams["typeid"] = "";
                queryParams["userCode"] = usercode;
                queryParams["fullName"] = fullname;
                queryParams["ifLine"] = "1";
                PageAction page = ObjectFactory.Create<PageAction>(typeof(WxStockInitBaseAction));
                queryParams.CopyTo(page.PageParams);
                page.ExecuteMDI();
            });
        }

        /// <summary>
        /// 引入数据（维修仓库期初余额导入，服务端 GP_ImportInitWxStock；配置项同 PhysicalStockAction.doImport）
        /// </summary>
        public void doImport(object sender, EventArgs e)
        {
            IHashObject _HashObject = new HashObject();
            _HashObject.Add(ConfigKeyData.UserID, UserInfo.UserID);
            _HashObject.Add(ConfigKeyData.IsCargoEnabled, UserConfig.mngcargospace);
            _HashObject.Add(ConfigKeyData.IsFreeItemEnable, SysData.IsFreeItem);
            _HashObject.Add(ConfigKeyData.IsGoodsNumberEnabled, UserConfig.IfUseGoodsNumber);
            _HashObject.Add(ConfigKeyData.IsMutliUnitEnabled, UserConfig.DoubleUnit);
            _HashObject.Add(ConfigKeyData.Costing, SysData.Costing);
            _HashObject.Add(ConfigKeyData.AllowNegativeStock, SysData.AllowNegativeStock);
            _HashObject.Add(ConfigKeyData.mngSerial, UserConfig.mngSerial);
            _HashObject.Add(ConfigKeyData.serialRelation, UserConfig.serialRelation);
            _HashObject.Add(ConfigKeyData.PriceRound, DigitConfig.GetRountDigit(DigitType.Price));
            _HashObject.Add(ConfigKeyData.QtyRound, DigitConfig.GetRountDigit(DigitType.Qty));
            _HashObject.Add(ConfigKeyData.IsInvoice, SysData.IsInvoice);
            _HashObject.Add(ConfigKeyData.IsProduceDate, UserConfig.IfUseProduceDate);
            _HashObject.Add(ConfigKeyData.IsValidDate, UserConfig.IfUseValidDate);
            ImportUtils.SendConfigData("维修仓库期初余额导入模板.xml", ImportUtils.Add(_HashObject));
            Form.grid.Pager.Refresh();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipBaseTraveler sb = new SetTipBaseTraveler(true);
            sb.SetTipBase(sender, e);
        }
    }
}
