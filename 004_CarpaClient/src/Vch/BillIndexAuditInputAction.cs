// Written after its form (BillIndexAuditInputForm.designer.cs), its menu (LIMIT_VCH_SEARCH) and its twin
// DraftBillInputAction (the draft query's condition page, which opens DraftBillCxAction as this one
// opens BillIndexAuditCxAction); the order grid's handlers are shared with the twin (BillQueryOrderList).
using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 已审核单据查询条件
    /// </summary>
    public class BillIndexAuditInputAction : ReportBasePager<BillIndexAuditInputForm, BillIndexAuditInputServiceProxy>
    {
        public BillIndexAuditInputAction(BillIndexAuditInputForm form)
            : base(form)
        {
        }

        public BillIndexAuditInputAction()
        {
        }

        protected override BillIndexAuditInputForm CreateForm()
        {
            return GamlReader.LoadForm<BillIndexAuditInputForm>("Vch/BillIndexAuditInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.HStype.IsVisible = SysData.IfSType;//销售总部单据显示门店项
            Form.tstartdate.Text = Form.tenddate.Text = SysData.CruDate;
            Form.btypelx.Value = UserConfig.BtypeAll ? "1" : "0";
        }

        /// <summary>
        /// 加载完毕：单据类型缺省为所有单据类型
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            Form.DataController.SetValue(Form.billTypeName.DataField, "-1");
            Form.DataController.SetValue(Form.billTypeName.DisplayField, "所有单据类型");
            Form.billTypeName.Value = "-1";
        }

        /// <summary>
        /// 单据类型改变：多种或所有单据类型时不按单价、折扣、税率查询；调拨出库单（310）显示调入机构，
        /// 退货类单据显示入库仓库（同 DraftBillInputAction.doTypeChange）
        /// </summary>
        public void doChange(object sender, EventArgs e)
        {
            string billtype = string.IsNullOrEmpty(Form.billTypeName.Text) || Form.billTypeName.Value == null
                ? "-1" : Form.billTypeName.Value.ToString();
            bool several = billtype.IndexOf(",") > -1 || billtype == "-1";
            Form.price.IsReadOnly = Form.pricevalue.IsReadOnly = several;
            Form.discount.IsReadOnly = Form.discountvalue.IsReadOnly = several;
            Form.tax.IsReadOnly = Form.taxvalue.IsReadOnly = several;
            if (several)
            {
                Form.price.Value = Form.discount.Value = Form.tax.Value = 9;
            }
            bool transfer = billtype == "310";
            Form.stypeFullName.Label = transfer ? "调出机构：" : "分支机构：";
            Form.TransferInStype.IsVisible = Form.TransferHPanel.IsVisible = transfer;
            if (!transfer) Form.stypeidin.Value = "";
            bool inStock = !several && AppUtilsClient.ListContains("16,160,161,157,17,21,166,172,173,174,175", billtype);
            Form.ktypeFullName.Label = inStock ? "出库仓库：" : "仓库名称：";
            Form.rk.IsVisible = Form.ktypeFullName1.IsVisible = inStock;
        }

        /// <summary>
        /// 显示/隐藏更多条件
        /// </summary>
        public void ShowSelectClick(object sender, EventArgs e)
        {
            Form.SelectPanel.IsVisible = !Form.SelectPanel.IsVisible;
        }

        /// <summary>
        /// 打印次数：只取输入的整数
        /// </summary>
        public void onprintcountChange(object sender, EventArgs e)
        {
            int count;
            if (!string.IsNullOrEmpty(Form.printcount.Text) && !int.TryParse(Form.printcount.Text, out count))
                Form.printcount.Text = "";
        }

        /// <summary>
        /// 红字单据条件改变
        /// </summary>
        public void doNoReWordClick(object sender, EventArgs e)
        {
            Form.DataController.SetValue(Form.NoRedword.DataField, Form.NoRedword.Value);
        }

        /// <summary>
        /// 凭证条件改变：凭证模板、生成方式随之显示
        /// </summary>
        public void doNoVoucherClick(object sender, EventArgs e)
        {
            Form.DataController.SetValue(Form.NoVoucher.DataField, Form.NoVoucher.Value);
            dopzmbClick(sender, e);
        }

        /// <summary>
        /// 凭证模板改变：选了模板才显示凭证生成方式
        /// </summary>
        public void dopzmbClick(object sender, EventArgs e)
        {
            Form.vochercreate.IsVisible = Form.vchtemplate.IsVisible && Form.pzmb.Value != null && Form.pzmb.Value.ToString() != "";
        }

        /// <summary>
        /// 凭证下载：勾选时不再另选成本单据
        /// </summary>
        public void dovocherDownClick(object sender, EventArgs e)
        {
            bool down = Form.vocherDown.IsChecked == true;
            Form.showcostbill.IsEnabled = !down;
            if (down) Form.showcostbill.IsChecked = false;
        }

        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            BillQueryOrderList.CellBeginEdit(Form.OrderListGrid, e);
        }

        public void doLineTop(object sender, EventArgs e)
        {
            BillQueryOrderList.LineTop(Form.OrderListGrid, Form.SaveData()["orderfilelist"] as IList);
        }

        public void doLineDown(object sender, EventArgs e)
        {
            BillQueryOrderList.LineDown(Form.OrderListGrid, Form.SaveData()["orderfilelist"] as IList);
        }

        /// <summary>
        /// 确定：以所录条件打开已审核单据列表（BillIndexAuditCxAction）
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject from = Form.SaveData();
            from["OrderBy"] = judgeRepeat((ArrayList)from["orderfilelist"]);
            from["startdate"] = DateUtils.DateToStr(from["startdate"]);
            from["enddate"] = DateUtils.DateToStr(from["enddate"]);
            from["ptypeid"] = Form.kcsp.Text;//为避免简拼与拼音不一致的问题，使用此字段重新赋值
            from["stypeid"] = ReplaceStypeValue.doReplaceStypeValue(from, "stypeid");
            if (!from.ContainsKey("ktypeid1")) from["ktypeid1"] = "";
            if (!from.ContainsKey("ktypeid")) from["ktypeid"] = "";
            if (!Form.TransferInStype.IsVisible)
            {
                from["stypeidin"] = "";
                from["transfertype"] = 0;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BillIndexAuditCxAction)), from, base.Form);
        }
    }
}
