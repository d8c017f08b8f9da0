<Form>
  <HiddenField Name="BillType" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <XWSelectorEdit Name="ImportType" />
  <DropDownEdit Name="billState" />
  <Button Name="btnQuery" Text="过滤" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="checkeFullName" />
  <XWSelectorEdit Name="Stock" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="Employee" />
  <TextEdit Name="explain" DataField="explain" />
  <TextEdit Name="comment" DataField="comment" />
  <XWSelectorEdit Name="Btype" />
  <CheckBox Name="loadcomplete" DataField="loadcomplete" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWGrid Name="gridptype" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnPtypeConfirm" Text="doPtypeConfirm" />
</Form>
