<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="GridType" />
  <HiddenField Name="PriceTrack" />
  <HiddenField Name="DoubleUnit" />
  <HiddenField Name="Costing" />
  <HiddenField Name="IfMultiCode" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="IFBuyOrderBuyPrice" />
  <HiddenField Name="RequestBillID" />
  <HiddenField Name="IfAudit" />
  <HiddenField Name="AuaditValue" />
  <HiddenField Name="MultAtype" />
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <DropDownEdit Name="PriceType" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="StockPriceInfo" Text="价格信息" />
  <MenuItem Name="ptypeDetail" Text="商品详细资料" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="mbarPrint" Text="预览条码打印" />
  <MenuItem Name="buypriceAnalysis" Text="进价分析" />
  <MenuItem Name="ImportBill" Text="导入单据明细" />
  <MenuItem Name="PriceAdjust" Text="价格调整" />
  <MenuItem Name="VirtualKcXj" Text="商品的虚拟库存询价" />
  <MenuItem Name="VkInof" Text="商品的往来单位近期业务" />
  <MenuItem Name="HisSaleInof" Text="商品的往来历史业务" />
  <MenuItem Name="HistoryBj" Text="商品的历史报价" />
  <MenuItem Name="HistoryOrder" Text="查看选中商品的历史订单" />
  <MenuItem Name="PreSettle" Text="订金结算" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnExplain" Text="单据说明" />
  <MenuItem Name="btnUpFile" Text="附件" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnImport" Text="单据信息导入" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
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
  <DateEdit Name="ReachDate" />
  <TextEdit Name="WayBillcode" />
  <XWSelectorEdit Name="Tel" />
  <TextEdit Name="GoodsNumber" DataField="GoodsNumber" />
  <TextEdit Name="entryCode" />
  <TextEdit Name="PackWay" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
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
  <Hotkey Name="__hotkey17" />
  <Hotkey Name="__hotkey18" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <TextColumn Name="__卍Grid卍textColumn2" />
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
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
  </cc:FXGrid>
  <Button Name="MultAtypeSelect" Text="多账户收款" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="preTotal" />
  <NumberEdit Name="syspreTotal" />
  <NumberEdit Name="NTotalInmoney" />
  <NumberEdit Name="TotalInmoney" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="stopdetails" Text="doStopDetails" />
  <Button Name="freestopdetails" Text="doFreeStopDetails" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="LoadSaleOrderDraft" Text="以销定购" />
  <Button Name="LoadRequestBill" Text="调入请购单" />
  <Button Name="LoadQuoteAskBill" Text="调入询价单" />
  <Button Name="LoadDraft" Text="载入订单" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
