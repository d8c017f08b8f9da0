<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <HiddenField Name="PayTag" DataField="PayTag" />
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="VipCardNo" />
  <HiddenField Name="VipCardKl" />
  <HiddenField Name="vipcardtypeid" DataField="vipcardtypeid" />
  <HiddenField Name="newPosBill" />
  <HiddenField Name="GridType" />
  <HiddenField Name="PriceTrack" />
  <HiddenField Name="DoubleUnit" />
  <HiddenField Name="Costing" />
  <HiddenField Name="IfMultiCode" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="StartDate" />
  <HiddenField Name="EndDate" />
  <HiddenField Name="MultAtype" />
  <HiddenField Name="isini" DataField="isini" />
  <TextLabel Name="VipCardNote" />
  <TextLabel Name="CouponNote" />
  <TextLabel Name="PtypeCostPrice" />
  <TextLabel Name="BtypeArAp" />
  <HiddenField Name="CouponInfo" />
  <HiddenField Name="CouponDiscountPtype" />
  <HiddenField Name="CouponCashTotal00" />
  <HiddenField Name="UseExchangeCoupon" />
  <HiddenField Name="ktypeinfo" />
  <HiddenField Name="btypePrint" />
  <HiddenField Name="BeforePromoBillnumberId" />
  <HiddenField Name="PromoRuleId" />
  <HiddenField Name="isyapi" DataField="isyapi" />
  <HiddenField Name="yapiorderid" />
  <HiddenField Name="lanvatoStr" />
  <HiddenField Name="MultBrand" />
  <HiddenField Name="LanvatoBalance" />
  <HiddenField Name="HasOrderId" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <HPanel Name="otherpanel" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <DropDownEdit Name="PriceType" />
  <Button Name="CouponInput" Text="输入优惠券" />
  <Button Name="VipInput" Text="会员卡输入事件" />
  <Button Name="PromoBtn" Text="参与促销" />
  <Button Name="PromoCloseBtn" Text="清除促销" />
  <XWMenuButton Name="BillAssistant" Text="下拉菜单" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="PricetableBtn" Text="显示价格策略" />
  <MenuItem Name="ShowBalance" Text="查看往来余额" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="StockPriceInfo" Text="价格信息" />
  <MenuItem Name="QueryCost" Text="商品成本" />
  <MenuItem Name="ArlimitQuery" Text="信用额度查询" />
  <MenuItem Name="btypeDetail" Text="往来单位详细资料" />
  <MenuItem Name="ptypeDetail" Text="商品详细资料" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="StockDistribute" Text="库存分布" />
  <MenuItem Name="PriceAdjust" Text="价格调整" />
  <MenuItem Name="contrastMenu" Text="对照码" />
  <MenuItem Name="HistoryBj" Text="历史报价" />
  <MenuItem Name="HistoryOrder" Text="查看历史订单" />
  <MenuItem Name="HisSaleInof" Text="商品的往来历史业务" />
  <MenuItem Name="VirtualKcXj" Text="历史库存查询" />
  <MenuItem Name="VkInof" Text="商品的往来单位近期业务" />
  <MenuItem Name="FyBill" Text="费用录入点击事件" />
  <MenuItem Name="btnInputGiveBill" Text="录入赠品单" />
  <MenuItem Name="btnContactGiveBil" Text="查看关联的赠品单" />
  <MenuItem Name="btnUpFile" Text="上传图片点击事件" />
  <MenuItem Name="btnExplain" Text="商品说明" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnSendMessage1" Text="办理消息" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="RefreashAccountQty" Text="刷新表体各行的可用库存" />
  <MenuItem Name="QueryOrder" Text="销售订单参照" />
  <MenuItem Name="RefreshVirtualStock" Text="刷新虚拟库存" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Denominated" DataField="Denominated" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Stock" DataField="Stock" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <DateLimitEdit Name="AlertDay" />
  <TextEdit Name="WayBillcode" />
  <TextEdit Name="GoodsNumber" DataField="GoodsNumber" />
  <TextEdit Name="PackWay" />
  <XWSelectorEdit Name="Tel" />
  <TextEdit Name="edAddress" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <NumberEdit Name="ChargeOffTotal" />
  <NumberEdit Name="NChargeOffTotal" />
  <XWSelectorEdit Name="Atypeid1CanSelect" />
  <CheckBox Name="IfInvoice" />
  <TextEdit Name="Contrast" />
  <TextEdit Name="entryCode" />
  <NumberEdit Name="CompleteTotal" />
  <NumberEdit Name="InvoiceMoney" />
  <NumberEdit Name="NCompleteTotal" />
  <NumberEdit Name="NInvoiceMoney" />
  <TextEdit Name="IsDiyBill" />
  <TextEdit Name="DiyBillId" />
  <DateLimitEdit Name="warehouseoutday" />
  <TextEdit Name="linkAddr" />
  <TextEdit Name="linkMan" />
  <TextEdit Name="linkTel" />
  <CheckBox Name="IsNeedTransport" />
  <FlowPanel Name="FlowPanel1" />
  <TextLabel Name="ystotal" />
  <TextLabel Name="yftotal" />
  <TextLabel Name="yustotal" />
  <TextLabel Name="yuftotal" />
  <TextLabel Name="ysyftotal" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
  <Hotkey Name="__hotkey4" />
  <Hotkey Name="__hotkey5" />
  <Hotkey Name="__hotkey6" />
  <Hotkey Name="__hotkey7" />
  <Hotkey Name="__hotkey8" />
  <Hotkey Name="__hotkey9" />
  <Hotkey Name="__hotkey10" />
  <Hotkey Name="__hotkey11" />
  <Hotkey Name="__hotkey12" />
  <Hotkey Name="__hotkey13" />
  <Hotkey Name="__hotkey14" />
  <Hotkey Name="__hotkey15" />
  <Hotkey Name="__hotkey16" />
  <cc:FXGrid Name="GridCombination">
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn5" />
    <TextColumn Name="__卍GridCombination卍textColumn1" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn15" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn16" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn17" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn18" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn19" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn20" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn21" />
    <DropDownColumn Name="__卍GridCombination卍dropDownColumn1" />
    <XWDynamicColumn Name="__卍GridCombination卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn22" />
    <RowDeleteColumn Name="__卍GridCombination卍rowDeleteColumn1" />
  </cc:FXGrid>
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn7" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn8" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn15" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn16" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn17" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn18" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn19" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn20" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn21" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn22" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <Button Name="MultAtypeSelect" Text="多账户收款" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="TotalInmoney" />
  <NumberEdit Name="Preference" />
  <NumberEdit Name="AfterPreference" />
  <Button Name="btnAllDiscount" Text="整单折扣" />
  <NumberEdit Name="ncustomertotal" DataField="ncustomertotal" />
  <TextEdit Name="ShowAllDiscount" />
  <Button Name="btnInputMoney" Text="输入收款金额" />
  <HPanel Name="ptypeselect" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="WxGathering" Text="微信收款" />
  <Button Name="AlipayGathering" Text="支付宝收款" />
  <TextLabel Name="PromonNames" />
  <HiddenField Name="PromonIds" />
  <Button Name="btnLanvatoBalance" Text="Groups the bill rows by brand and opens the brand settlement dialog" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrintCombine" />
  <ReportAction Name="acReportCombine" />
  <XWMenuButton Name="ExpressPrint" />
  <PopupMenu Name="ExpressPrintDropDown" />
  <MenuItem Name="ExpressPrintBegin" Text="DoExpressPrintClick" />
  <MenuItem Name="ExpressPrintSet" Text="DoExpressPrintSetClick" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadOrder" Text="载入订单" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="存草稿 / 过账" />
  <Button Name="VaildataSave" Text="存草稿 / 过账" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="btnQueryTransferAtype" Text="查看会计凭证" />
  <Button Name="btnPerformance" Text="业绩分配" />
  <Button Name="Import" Text="ImportData" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
