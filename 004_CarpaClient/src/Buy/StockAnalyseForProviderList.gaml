<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sBtype" />
  <CheckBox Name="DisplayStoped" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sPtype" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="Detail" />
</Form>
