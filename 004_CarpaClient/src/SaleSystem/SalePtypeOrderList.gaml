<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="jhstartdate" />
  <DateEdit Name="jhenddate" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <DropDownEdit Name="OpID1" />
  <XWSelectorEdit Name="Employee" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="明细" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
