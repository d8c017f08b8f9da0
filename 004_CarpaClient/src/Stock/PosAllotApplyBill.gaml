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
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="StockOut" DataField="StockOut" />
  <XWSelectorEdit Name="StockIn" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
  </cc:FXGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="AuditBill" Text="doAuditBill" />
  <Button Name="Accept" Text="doAccept" />
  <Button Name="Rejected" Text="doRejected" />
  <Button Name="VaildataDraft" Text="doVaildata" />
  <Button Name="Cancel" Text="doCancel" />
  <Button Name="Check" Text="doCheck" />
  <Button Name="Invalid" Text="doInvalid" />
  <XWMenuButton Name="CreateAllotBill" />
  <PopupMenu Name="CreateAllotBillDropDown" />
  <MenuItem Name="CreateMoveBill" />
  <MenuItem Name="CreateMoveBjBill" />
  <CloseButton Name="btnClose" />
</Form>
