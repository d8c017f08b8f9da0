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
  <HiddenField Name="isbtnQueryBill" />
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
  <Button Name="VipInput" Text="doVipCardInput" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="PricetableBtn" Text="显示价格策略" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="StockPriceInfo" Text="价格信息" />
  <MenuItem Name="btypeDetail" Text="DoBtypeDetailClick" />
  <MenuItem Name="ptypeDetail" Text="DoPtypeDetailClick" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="StockDistribute" Text="库存分布" />
  <MenuItem Name="PriceAdjust" Text="价格调整" />
  <MenuItem Name="HistoryBj" Text="doHistoryBj" />
  <MenuItem Name="HistoryOrder" Text="doHistoryOrder" />
  <MenuItem Name="HisSaleInof" Text="doShowHisSaleInfo" />
  <MenuItem Name="VirtualKcXj" Text="doHistoryKcXj" />
  <MenuItem Name="VkInof" Text="doShowVkInfo" />
  <MenuItem Name="PreSettle" Text="doPreSettle" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnExplain" Text="doBtnExplain" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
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
  <XWSelectorEdit Name="Tel" />
  <TextEdit Name="GoodsNumber" DataField="GoodsNumber" />
  <TextEdit Name="PackWay" />
  <TextEdit Name="WayBillcode" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
  <TextLabel Name="ystotal" />
  <TextLabel Name="yftotal" />
  <TextLabel Name="yustotal" />
  <TextLabel Name="yuftotal" />
  <TextLabel Name="ysyftotal" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <cc:FXGrid Name="GridCombination">
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍GridCombination卍xWSelectorColumn5" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn6" />
    <TextColumn Name="__卍GridCombination卍textColumn1" />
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
    <DropDownColumn Name="__卍GridCombination卍dropDownColumn1" />
    <TextColumn Name="__卍GridCombination卍textColumn2" />
    <XWDynamicColumn Name="__卍GridCombination卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍GridCombination卍xWNumberColumn21" />
    <RowDeleteColumn Name="__卍GridCombination卍rowDeleteColumn1" />
  </cc:FXGrid>
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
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
    <Column DataField="locknumber" />
    <Column DataField="price" />
    <Column DataField="total" />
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
  <Button Name="LoadQuoteAskBill" Text="doQuoteBillOrder" />
  <Button Name="LoadDraft" Text="doLoadOrder" />
  <Button Name="VaildataDraft" Text="doVaildata" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
