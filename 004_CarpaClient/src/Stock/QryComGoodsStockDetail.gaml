<Form xmlns:dc="CarpaClient.Controls">
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <XWSelectorEdit Name="sPtype" />
  <SelectorEdit Name="Pgroup" />
  <CheckBox Name="Showzero" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <RadioButtonList Name="rblDisplayMode" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <Button Name="__button1" Text="ShowData" />
  <dc:DressGrid Name="grid" />
</Form>
