<Form xmlns:dc="CarpaClient.Controls">
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <HiddenField Name="otypeParentId5" />
  <HiddenField Name="otypeParentId6" />
  <HiddenField Name="otypeParentId7" />
  <HiddenField Name="otypeParentId8" />
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sKtype" />
  <RadioButtonList Name="rblDisplayMode" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sEtype" />
  <XWSelectorEdit Name="sDtype" />
  <DropDownEdit Name="iPriceType" />
  <DropDownEdit Name="qtytype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <DropDownEdit Name="OpTypeID" />
  <DropDownEdit Name="OpID" />
  <XWSelectorEdit Name="sOtype5" />
  <XWSelectorEdit Name="sOtype6" />
  <XWSelectorEdit Name="sOtype7" />
  <XWSelectorEdit Name="sOtype8" />
  <Button Name="__button1" Text="doStat" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <dc:DressGrid Name="grid" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
