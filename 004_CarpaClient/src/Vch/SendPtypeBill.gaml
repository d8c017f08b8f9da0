<Form>
  <Label Name="lblTitle" />
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="VipCardNo" />
  <HiddenField Name="VipCardKl" />
  <HiddenField Name="vipcardtypeid" DataField="vipcardtypeid" />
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
  <TextLabel Name="PtypeCostPrice" />
  <TextLabel Name="BtypeArAp" />
  <HiddenField Name="ktypeinfo" />
  <HiddenField Name="btypePrint" />
  <HiddenField Name="isom" />
  <HiddenField Name="HiddenPromotionMsg" />
  <HiddenField Name="BeforePromoBillnumberId" />
  <HiddenField Name="PromoRuleId" />
  <HiddenField Name="isyapi" DataField="isyapi" />
  <HiddenField Name="yapiorderid" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <HPanel Name="otherpanel" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <Button Name="btnAllDiscount" Text="整单折扣" />
  <TextEdit Name="ShowAllDiscount" />
  <DropDownEdit Name="PriceType" />
  <XWMenuButton Name="BillAssistant" Text="单据助手下拉菜单" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="PricetableBtn" Text="显示价格策略" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="StockPriceInfo" Text="价格信息" />
  <MenuItem Name="ArlimitQuery" Text="信用额度查询" />
  <MenuItem Name="btypeDetail" Text="往来单位详细资料" />
  <MenuItem Name="ptypeDetail" Text="商品详细资料" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="StockDistribute" Text="库存分布" />
  <MenuItem Name="ImportBill" Text="导入单据明细" />
  <MenuItem Name="PriceAdjust" Text="价格调整" />
  <MenuItem Name="contrastMenu" Text="对照码" />
  <MenuItem Name="HistoryBj" Text="商品的历史报价" />
  <MenuItem Name="HistoryOrder" Text="查看选中商品的历史订单" />
  <MenuItem Name="HisSaleInof" Text="商品的往来历史业务" />
  <MenuItem Name="VirtualKcXj" Text="商品的虚拟库存询价" />
  <MenuItem Name="VkInof" Text="商品的往来单位近期业务" />
  <MenuItem Name="FyBill" Text="费用录入点击事件" />
  <MenuItem Name="btnUpFile" Text="附件" />
  <MenuItem Name="btnExplain" Text="单据说明" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnImport" Text="明细导入" />
  <MenuItem Name="LoadQuoteAskBill" Text="调入报价单" />
  <MenuItem Name="btnSendMessage1" Text="办理消息" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="RefreashAccountQty" Text="刷新表体各行的可用库存" />
  <MenuItem Name="QueryOrder" Text="DoQueryOrder" />
  <MenuItem Name="RefreshVirtualStock" Text="刷新虚拟库存" />
  <MenuItem Name="ProduceModel" Text="按生产领料导入" />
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
  <CheckBox Name="IfInvoice" />
  <TextEdit Name="Contrast" />
  <TextEdit Name="entryCode" />
  <CheckBox Name="costSaleCheck" Text="按成本价销售切换" />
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
  <XWGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn7" />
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
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn22" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn23" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn24" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn25" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn26" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn27" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn28" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn29" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn30" />
    <Column DataField="price" />
    <Column DataField="total" />
  </XWGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <HPanel Name="ptypeselect" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWMenuButton Name="ExpressPrint" />
  <PopupMenu Name="ExpressPrintDropDown" />
  <MenuItem Name="ExpressPrintBegin" Text="DoExpressPrintClick" />
  <MenuItem Name="ExpressPrintSet" Text="This builds the same parameters as express printing" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadOrder" Text="导入订单" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="btnQueryTransferAtype" Text="查看会计凭证" />
  <Button Name="Import" Text="期初单据导入" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
