<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="FromBillNumberID" />
  <HiddenField Name="costsale" DataField="costsale" />
  <DropDownEdit Name="PriceType" />
  <Button Name="CaclPrice" Text="doCaclPrice" />
  <MenuItem Name="StockQtyInTime" Text="doStockInTimeQty" />
  <MenuItem Name="ShowHeadDetail" Text="doShowHeadDetail" />
  <MenuItem Name="modifyBill" Text="doModiBill" />
  <MenuItem Name="RedWord" Text="doRedWord" />
  <MenuItem Name="ImportBill" Text="doImportBill" />
  <MenuItem Name="btnImport" Text="doImport" />
  <MenuItem Name="PriceAdjust" Text="doPriceAdjust" />
  <MenuItem Name="btnExplain" Text="doBtnExplain" />
  <MenuItem Name="btnBillLog" Text="dobtnBillLog" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="doAddPrintCount" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="doSendMessage" />
  <MenuItem Name="RefreshVirtualStock" Text="RefreshVirtualStock" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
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
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="doMultQueryPtype" />
  <Button Name="auditBill" Text="DoChechBill" />
  <Button Name="auditBillProcess" Text="DoChechBillProcess" />
  <ReportAction Name="printAction" />
  <ReportAction Name="printSerialAction" />
  <Button Name="LoadApplyBill" Text="doLoadApplyBill" />
  <Button Name="LoadAuditBill" Text="doLoadAuditBill" />
  <Button Name="LoadDraft" Text="doLoadDraft" />
  <Button Name="VaildataDraft" Text="doInnerVaildata" />
  <Button Name="VaildataSave" Text="doInnerVaildata" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <Button Name="btnQueryAtype" Text="doQueryAuditAtype" />
  <CloseButton Name="btnClose" />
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
</Form>
