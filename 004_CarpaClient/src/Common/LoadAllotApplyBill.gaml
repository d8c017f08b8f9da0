<Form>
  <HiddenField Name="FromBillType" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <TextEdit Name="BillCode" />
  <Button Name="btnQuery" Text="doQuery" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="Stock" />
  <XWSelectorEdit Name="StockIn" />
  <XWSelectorEdit Name="Comment" />
  <CheckBoxList Name="billstate" DataField="billstate" />
  <XWGrid Name="grid" />
  <XWGrid Name="detailGrid" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
