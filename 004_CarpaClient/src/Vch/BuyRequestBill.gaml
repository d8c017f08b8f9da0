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
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="StockPriceInfo" Text="价格信息" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="StockDistribute" Text="库存分布" />
  <MenuItem Name="ImportBill" Text="doImportBill" />
  <MenuItem Name="btnExplain" Text="doBtnExplain" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Department" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <DateEdit Name="RequestDate" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="Grid">
    <DateColumn Name="__卍Grid卍dateColumn1" />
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
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
  </cc:FXGrid>
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="stopdetails" Text="doStopDetails" />
  <Button Name="freestopdetails" Text="doFreeStopDetails" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="LoadDraft" Text="doLoadDraft" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="Import" Text="ImportData" />
  <CloseButton Name="btnClose" />
</Form>
