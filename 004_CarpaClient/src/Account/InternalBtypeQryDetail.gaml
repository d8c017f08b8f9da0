<Form>
  <HPanel Name="HBillTitle" />
  <Label Name="BillTitle" />
  <XWSelectorEdit Name="BCtype" />
  <XWSelectorEdit Name="BCtype2" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <CheckBox Name="redword" DataField="redword" />
  <Button Name="btnSerach" Text="查询" />
  <Label Name="BeforeTotal" />
  <XWGrid Name="Grid" />
  <Button Name="btnBill" Text="Opens the voucher for the selected row" />
</Form>
