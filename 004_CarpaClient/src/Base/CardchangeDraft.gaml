<Form>
  <HiddenField Name="billtype" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <XWSelectorEdit Name="Subsite" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Employee" />
  <TextEdit Name="BillCode" />
  <Button Name="btnQuery" Text="SelectData" />
  <XWGrid Name="Grid" />
  <Button Name="showLendBill" Text="ShowDetail" />
  <Button Name="btnConfirm" Text="OkFill" />
</Form>
