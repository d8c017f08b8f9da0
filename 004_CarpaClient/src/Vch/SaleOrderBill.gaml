<Form xmlns:cc="CarpaClient.Controls">
  <TextLabel Name="VipCardNote" />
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
  <HiddenField Name="IFSaleOrderSalePrice" />
  <HiddenField Name="RequestBillNumberID" />
  <HiddenField Name="RequestBillID" />
  <HiddenField Name="isyapi" DataField="isyapi" />
  <HiddenField Name="yapiorderid" />
  <HiddenField Name="IfAudit" />
  <HiddenField Name="AuaditValue" />
  <HiddenField Name="VipCardNo" />
  <HiddenField Name="vipcardtypeid" DataField="vipcardtypeid" />
  <HiddenField Name="VipCardKl" />
  <HiddenField Name="MultAtype" />
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <DropDownEdit Name="PriceType" />
  <Button Name="VipInput" Text="VIP会员卡录入之前先判断币种是否本位币" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="PricetableBtn" Text="显示价格策略" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="StockPriceInfo" Text="价格信息" />
  <MenuItem Name="ArlimitQuery" Text="doArlimtQuery" />
  <MenuItem Name="btypeDetail" Text="往来单位明细" />
  <MenuItem Name="ptypeDetail" Text="商品详情" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="StockDistribute" Text="库存分布" />
  <MenuItem Name="ImportBill" Text="导入单据" />
  <MenuItem Name="PriceAdjust" Text="价格调整" />
  <MenuItem Name="HistoryBj" Text="历史报价" />
  <MenuItem Name="HistoryOrder" Text="历史订单" />
  <MenuItem Name="HisSaleInof" Text="doShowHisSaleInfo" />
  <MenuItem Name="VirtualKcXj" Text="历史库存先进" />
  <MenuItem Name="VkInof" Text="虚拟库存" />
  <MenuItem Name="PreSettle" Text="订金结算" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnExplain" Text="比较详情" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnImport" Text="明细导入" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="RefreshVirtualStock" Text="刷新虚拟库存" />
  <MenuItem Name="ProduceModel" Text="ImportProduceModel" />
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
  <XWSelectorEdit Name="Tel" />
  <TextEdit Name="GoodsNumber" DataField="GoodsNumber" />
  <TextEdit Name="PackWay" />
  <TextEdit Name="WayBillcode" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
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
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn6" />
    <TextColumn Name="__卍Grid卍textColumn1" />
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
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <TextColumn Name="__卍Grid卍textColumn2" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn21" />
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="locknumber" />
    <Column DataField="curmsaleprice" />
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
  <Button Name="LoadQuoteAskBill" Text="调入报价单" />
  <Button Name="LoadDraft" Text="doLoadOrder" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
