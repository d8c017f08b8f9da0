<Form xmlns:dc="CarpaClient.Controls">
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <RadioButtonList Name="rblDisplayMode" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="doStat" />
  <dc:DressGrid Name="grid" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
