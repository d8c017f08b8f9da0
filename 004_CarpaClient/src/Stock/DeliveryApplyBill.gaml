<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BillType" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="BillState" />
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <XWMenuButton Name="btnDropDown" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="StockIn" />
  <XWSelectorEdit Name="StockOut" DataField="StockOut" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <TextColumn Name="__卍Grid卍textColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
  </cc:FXGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="AuditBill" Text="doAuditBill" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <Button Name="VaildataDraft" Text="doVaildata" />
  <CloseButton Name="btnClose" />
</Form>
