<Form>
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <DropDownEdit Name="auditState" />
  <Button Name="btnQuery" Text="查询" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="Denominated" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWGrid Name="grid" />
  <Button Name="showLendBill" Text="显示单据" />
  <Button Name="btnConfirm" Text="确认" />
</Form>
