<Form>
  <HiddenField Name="billtype" DataField="billtype" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <Button Name="btnQuery" Text="doQuery" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="Denominated" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWGrid Name="grid" />
  <Button Name="showLendBill" Text="doShowBill" />
  <Button Name="btnConfirm" Text="Does nothing when no row is selected" />
</Form>
