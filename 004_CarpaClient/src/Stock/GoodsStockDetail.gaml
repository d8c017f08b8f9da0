<Form xmlns:dc="CarpaClient.Controls">
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <HiddenField Name="otypeParentId5" />
  <HiddenField Name="otypeParentId6" />
  <HiddenField Name="otypeParentId7" />
  <HiddenField Name="otypeParentId8" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <XWSelectorEdit Name="mPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <DropDownEdit Name="priceType" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <CheckBox Name="ContainStop" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <XWSelectorEdit Name="sOtype5" />
  <RadioButtonList Name="rblDisplayMode" />
  <CheckBox Name="Showzero" />
  <XWSelectorEdit Name="sOtype6" />
  <XWSelectorEdit Name="sOtype7" />
  <XWSelectorEdit Name="sOtype8" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <Button Name="__button1" Text="ShowData" />
  <dc:DressGrid Name="grid">
    <Column DataField="unit2qty" />
  </dc:DressGrid>
  <Button Name="__button2" Text="ShowImage" />
  <Button Name="__button3" Text="历史库存.昨日库存" />
</Form>
