<Form>
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <Button Name="btnQuery" Text="doQuery" />
  <HPanel Name="stypePanel" />
  <TextEdit Name="VipCardCode" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="Denominated" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWGrid Name="grid" />
  <Button Name="showLendBill" Text="查看生成单据" />
  <Button Name="btnConfirm" Text="Returns the selected draft for editing only when the draft-edit permissions allow it" />
</Form>
