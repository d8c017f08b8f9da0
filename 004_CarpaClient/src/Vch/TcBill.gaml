<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="UserConfig" />
  <TextLabel Name="Checke" />
  <XWSelectorEdit Name="EditChecker" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Comment" />
  <Hotkey Name="__hotkey1" />
  <cc:FXGrid Name="Grid">
    <SelectorColumn Name="__卍Grid卍selectorColumn1" />
    <SelectorColumn Name="__卍Grid卍selectorColumn2" />
    <SelectorColumn Name="__卍Grid卍selectorColumn3" />
    <SelectorColumn Name="__卍Grid卍selectorColumn4" />
  </cc:FXGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
