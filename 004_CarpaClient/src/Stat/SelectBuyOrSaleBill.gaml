<Form>
  <HPanel Name="stypePanel" />
  <Label Name="stype" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" />
  <TextEdit Name="txtBillCode" />
  <XWSelectorEdit Name="atypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <Button Name="__button1" Text="doQuery" />
  <CheckBox Name="sharebill" />
  <DropDownEdit Name="BillTypeSelect" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
    <Column DataField="billtotal" />
    <Column DataField="qty" />
  </XWGrid>
  <Button Name="__button2" Text="doShowBill" />
  <Button Name="__button3" Text="doConfirm" />
</Form>
