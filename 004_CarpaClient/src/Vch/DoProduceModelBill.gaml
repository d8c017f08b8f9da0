<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="UserConfig" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <TextEdit Name="ProduceModelName" />
  <XWSelectorEdit Name="Ptype" />
  <XWSelectorEdit Name="Comment" />
  <Hotkey Name="__hotkey1" />
  <cc:FXGrid Name="Grid">
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
  </cc:FXGrid>
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <XWSelectorEdit Name="StockIn" />
  <XWSelectorEdit Name="StockOut" DataField="StockOut" />
  <NumberEdit Name="scl" />
  <TextLabel Name="kscqty" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="AutoCaoGao" Text="doAutoCaoGao" />
  <CloseButton Name="btnClose" />
</Form>
