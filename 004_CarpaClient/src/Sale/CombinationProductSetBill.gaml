<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="IsStop" />
  <HiddenField Name="IsCheck" />
  <HiddenField Name="combinationproductunit" />
  <HiddenField Name="combinationproductid" />
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HPanel Name="otherpanel" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnPrintRecord" Text="打印设计" />
  <XWSelectorEdit Name="combinationptypeid" DataField="combinationptypeid" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <TextEdit Name="barcode" />
  <XWSelectorEdit Name="Summary" />
  <NumberEdit Name="price" DataField="price" />
  <TextEdit Name="combinationproductunitname" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
  </cc:FXGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="BtnSave" Text="保存数据" />
  <Button Name="BtnAudit" Text="AuditSave" />
  <CloseButton Name="btnClose" />
</Form>
