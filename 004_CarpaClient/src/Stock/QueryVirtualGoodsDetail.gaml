<Form xmlns:dc="CarpaClient.Controls">
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <HiddenField Name="otypeParentId5" />
  <HiddenField Name="otypeParentId6" />
  <HiddenField Name="otypeParentId7" />
  <HiddenField Name="otypeParentId8" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <SelectorEdit Name="mKtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <XWSelectorEdit Name="sOtype5" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <XWSelectorEdit Name="sOtype6" />
  <XWSelectorEdit Name="sOtype7" />
  <XWSelectorEdit Name="sOtype8" />
  <DropDownEdit Name="ConfigOption" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="ShowData" />
  <dc:DressGrid Name="grid" />
  <Button Name="__button2" Text="The Ok handler is attached only after ExecuteModal returns" />
</Form>
