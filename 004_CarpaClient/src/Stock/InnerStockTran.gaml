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
  <HiddenField Name="UseCostPrice" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <Label Name="VipCardNote" />
  <DropDownEdit Name="PriceType" />
  <Button Name="CaclPrice" Text="doCaclPrice" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="StockQtyInTime" Text="doStockInTimeQty" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="ImportBill" Text="doImportBill" />
  <MenuItem Name="btnExplain" Text="doBtnExplain" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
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
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="StockOut" DataField="StockOut" />
  <XWSelectorEdit Name="StockIn" />
  <CheckBox Name="costSaleCheck" Text="DoCostSaleChange" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
  <DateLimitEdit Name="warehouseoutday" />
  <TextEdit Name="linkAddr" />
  <TextEdit Name="linkMan" />
  <TextEdit Name="linkTel" />
  <CheckBox Name="IsNeedTransport" />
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
  <Hotkey Name="__hotkey19" />
  <Hotkey Name="__hotkey20" />
  <Hotkey Name="__hotkey21" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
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
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printAction" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="printSerialAction" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="doInnerVaildata" />
  <Button Name="VaildataSave" Text="doInnerVaildata" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <CloseButton Name="btnClose" />
</Form>
