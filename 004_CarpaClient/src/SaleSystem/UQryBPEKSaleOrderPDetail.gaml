<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <RadioButtonList Name="rblDisplayMode" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="doStat" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
