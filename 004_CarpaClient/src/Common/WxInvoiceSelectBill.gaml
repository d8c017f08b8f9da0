<Form>
  <HiddenField Name="BtypeId" />
  <Label Name="Btype" />
  <Label Name="Stype" />
  <CheckBox Name="FirstRepairBill" />
  <CheckBox Name="RepairBill" />
  <DropDownEdit Name="State" />
  <Button Name="btnQuery" Text="查询单据" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Stock" />
  <XWSelectorEdit Name="Ptype" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWGrid Name="gridptype" />
  <XWGrid Name="griditems" />
  <Button Name="showBill" Text="查看单据" />
  <Button Name="btnConfirm" Text="确定按钮" />
</Form>
