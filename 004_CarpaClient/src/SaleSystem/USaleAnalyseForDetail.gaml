<Form xmlns:dc="CarpaClient.Controls">
  <HiddenField Name="otypeParentId1" />
  <HiddenField Name="otypeParentId2" />
  <HiddenField Name="otypeParentId3" />
  <HiddenField Name="otypeParentId4" />
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <CheckBox Name="ifstop" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sOtype1" />
  <XWSelectorEdit Name="sOtype2" />
  <XWSelectorEdit Name="sWtype" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype4" />
  <DropDownEdit Name="OpTypeID" />
  <DropDownEdit Name="OpID" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="方法[doStat]" />
  <dc:DressGrid Name="grid" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
