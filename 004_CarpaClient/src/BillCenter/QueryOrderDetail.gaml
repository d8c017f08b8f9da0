<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="Jstartdate" />
  <DateEdit Name="Jenddate" />
  <CheckBox Name="inflag" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <CheckBox Name="ShowCompleted" />
  <XWSelectorEdit Name="sVtype" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="DataType" />
  <TextEdit Name="edtSummary" />
  <TextEdit Name="edtMemo" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid" />
</Form>
