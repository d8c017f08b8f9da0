<Form xmlns:dc="CarpaClient.Controls">
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sBtype" />
  <CheckBox Name="DisplayStoped" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="ShowData" />
  <dc:DressGrid Name="grid" />
</Form>
