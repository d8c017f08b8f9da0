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
  <HiddenField Name="hdTax" />
  <TextLabel Name="Checke" />
  <XWSelectorEdit Name="Etype" />
  <DropDownEdit Name="FaPiaoType" />
  <NumberEdit Name="Tax" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <TextEdit Name="FaPiaoCode" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <Hotkey Name="__hotkey1" />
  <cc:FXGrid Name="Grid">
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn6" />
  </cc:FXGrid>
  <cc:FXGrid Name="GridRI">
    <XWNumberColumn Name="__卍GridRI卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridRI卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍GridRI卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍GridRI卍xWNumberColumn4" />
  </cc:FXGrid>
  <NumberEdit Name="Othermoney" />
  <NumberEdit Name="TotalMoney" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="LoadBill" Text="调入维修单" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
