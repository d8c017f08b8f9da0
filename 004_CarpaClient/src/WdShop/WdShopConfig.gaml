<Form xmlns:cc="CarpaClient.Controls">
  <PageControl Name="pageControl" />
  <TabPage Name="BillConfig" />
  <cc:FXGrid Name="grid" />
  <TabPage Name="BillSyncConfig" />
  <CheckBox Name="WdOrderbillAbstract" />
  <CheckBox Name="buyermessage" />
  <CheckBox Name="detailaddress" />
  <CheckBox Name="mobile" />
  <CheckBox Name="buyername" />
  <CheckBox Name="billcode" />
  <CheckBox Name="directPosting" />
  <CheckBox Name="baseinforefresh" />
  <CheckBox Name="addSync" />
  <CheckBox Name="collectBill" />
  <CheckBox Name="stockrefresh" Text="DoInventoryRefreshIntime" />
  <RadioButton Name="autoReadBatchNumber" />
  <RadioButton Name="RadioButton2" />
  <RadioButton Name="noWriteBatchNumber" />
  <CheckBox Name="autoSync" />
  <NumberEdit Name="refreshTime" />
  <TabPage Name="cxt" />
  <CheckBox Name="yddsc" Text="doyddscChanged" DataField="yddsc" />
  <DropDownEdit Name="dydp" />
  <DropDownEdit Name="dpdw" />
  <DropDownEdit Name="dmf" />
  <TextEdit Name="markername" />
  <Button Name="btnOk" Text="doOk" />
</Form>
