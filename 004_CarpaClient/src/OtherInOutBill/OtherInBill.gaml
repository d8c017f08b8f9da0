<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" DataField="BillType" />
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
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="RefreashAccountQty" Text="刷新表体各行的可用库存" />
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
  <TextEdit Name="ExchangeRate" />
  <SelectorEdit Name="OtherOperationSort" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
  <DateLimitEdit Name="StockInDeadline" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <TextColumn Name="__卍Grid卍textColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn7" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="auditBill" Text="审核单据" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
