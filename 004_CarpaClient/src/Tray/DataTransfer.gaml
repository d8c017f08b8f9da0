<Form>
  <HiddenField Name="IfAverageCostPrice" />
  <PageControl Name="Tab" />
  <TabPage Name="tb1" />
  <Label Name="period" />
  <CheckBox Name="cboxhis" />
  <CheckBox Name="cboxBackUp" />
  <TabPage Name="tb2" />
  <RadioButton Name="dobill" Text="Carrying balances only over drops every bill" />
  <RadioButton Name="dobalance" Text="Carrying balances only over drops every bill" />
  <CheckBox Name="clearDraft" />
  <CheckBox Name="clearOrder" Text="Clearing all orders clears the completed ones too" />
  <CheckBox Name="clearCompleteOrder" Text="doCompleteOrder" />
  <CheckBox Name="chkRecPrice" />
  <CheckBox Name="chkPriceTrack" />
  <CheckBox Name="chkEventLog" />
  <CheckBox Name="ClearMessage" />
  <CheckBox Name="unfinishedinvoice" />
  <CheckBox Name="ClearRecSalePrice" />
  <CheckBox Name="chkRecSTypeBuyPrice" />
  <CheckBox Name="chkRecSTypeSalePrice" />
  <CheckBox Name="chkSTypePriceTrack" />
  <RadioButton Name="chkcompleterequestbill" />
  <RadioButton Name="chkallrequestbill" />
  <CheckBox Name="unfinishedposbill" />
  <CheckBox Name="stockage" Text="The stock ages are kept with the stock" />
  <CheckBox Name="stock" />
  <CheckBox Name="stype" />
  <CheckBox Name="group" />
  <CheckBox Name="PhysicalComplete" />
  <CheckBox Name="chkdelstoporder" Text="Deleting the stopped orders leaves no order to clear among them" />
  <CheckBox Name="clearCompleteAllotApply" />
  <CheckBox Name="clearNoCompleteAllotApply" />
  <CheckBox Name="clearNoNompleteOnshelves" />
  <CheckBox Name="clearNoCompletePickAndTransport" />
  <CheckBox Name="chkbillexcess" />
  <TabPage Name="tb3" />
  <SpinEdit Name="fyear" />
  <SpinEdit Name="fperiod" />
  <XWGrid Name="grid" />
  <TabPage Name="tb4" />
  <CheckBox Name="CareFinanceDataCheck" Text="doCareFinanceDataCheckClick" />
  <DropDownEdit Name="CareFinanceData" />
  <Button Name="btnDownStep" Text="DoDownStep" />
  <Button Name="btnUpStep1" Text="DoUpStep1" />
  <Button Name="btnDownStep1" Text="DoDownStep1" />
  <Button Name="btnUpStep2" Text="DoUpStep2" />
  <Button Name="btnYearEnd" Text="Checks the new period" />
  <CloseButton Name="btnClose" />
</Form>
