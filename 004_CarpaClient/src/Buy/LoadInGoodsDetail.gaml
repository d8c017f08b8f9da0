<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <CheckBox Name="DisplayStoped" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="InGoodsDetailGrid" />
  <Button Name="__button2" Text="Opens the bill for the selected row and does nothing when no row is selected" />
</Form>
