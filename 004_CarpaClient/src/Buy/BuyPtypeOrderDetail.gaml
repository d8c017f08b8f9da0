<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="jhstartdate" />
  <DateEdit Name="jhenddate" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sKtype" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <XWSelectorEdit Name="Employee" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="Checks run in order and stop at the first failure" />
  <dc:DressGrid Name="grid" />
  <Button Name="__button2" Text="ShowBtypeOrder" />
</Form>
