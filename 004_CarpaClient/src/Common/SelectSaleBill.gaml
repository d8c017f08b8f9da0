<Form>
  <HiddenField Name="hdnBillType" />
  <HiddenField Name="hdnBtypeLx" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="btnQuery" Text="doQuery" />
  <XWSelectorEdit Name="stypeSel" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="DSelector" />
  <XWSelectorEdit Name="BSelector" />
  <XWSelectorEdit Name="ESelector" />
  <XWSelectorEdit Name="Department" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWSelectorEdit Name="ptypeFullName" />
  <TextEdit Name="serial" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
