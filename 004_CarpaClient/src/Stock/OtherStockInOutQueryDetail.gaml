<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <DropDownEdit Name="vchCatelog" />
  <RadioButtonList Name="rblDisplayMode" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <Button Name="__button1" Text="ShowData" />
  <dc:DressGrid Name="grid">
    <Column DataField="total" />
  </dc:DressGrid>
</Form>
