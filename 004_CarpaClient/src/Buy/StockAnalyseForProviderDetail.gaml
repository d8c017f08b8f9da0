<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <CheckBox Name="DisplayStoped" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <XWSelectorEdit Name="sWtype" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="ShowData" />
  <dc:DressGrid Name="grid" />
</Form>
