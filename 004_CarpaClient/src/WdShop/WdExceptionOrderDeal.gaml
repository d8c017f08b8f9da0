<Form>
  <Label Name="lblTitle" />
  <VPanel Name="FlowPanelParent" />
  <TextEdit Name="billtype" />
  <TextEdit Name="wdname" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Stock" />
  <XWSelectorEdit Name="Employee" />
  <XWGrid Name="grid" />
  <NumberEdit Name="TotalInmoney" />
  <TextEdit Name="WayBillcode" />
  <XWSelectorEdit Name="Tel" />
  <NumberEdit Name="LogisticFee" />
  <Button Name="doOk" Text="doOk" />
</Form>
