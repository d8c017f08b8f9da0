<Form xmlns:dc="CarpaClient.Controls">
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <HPanel Name="BranchGroup" />
  <CheckBox Name="ifstop" />
  <CheckBox Name="ifxiaopiao" />
  <CheckBox Name="ifdraft" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <CheckBox Name="cbShowTotal" Text="DoChangeShowTotal" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="doStat" />
  <dc:DressGrid Name="grid" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
