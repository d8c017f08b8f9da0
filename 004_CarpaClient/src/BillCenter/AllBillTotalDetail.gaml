<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch1" />
  <XWSelectorEdit Name="sKtype1" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="sKtype2" />
  <DropDownEdit Name="phid" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <DropDownEdit Name="price" />
  <RadioButtonList Name="rblDisplayMode" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <Button Name="__button1" Text="ShowData" />
  <dc:DressGrid Name="grid">
    <Column DataField="total1" />
    <Column DataField="total2" />
    <Column DataField="total3" />
    <Column DataField="qty1" />
  </dc:DressGrid>
</Form>
