<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="btnMx" Text="Needs a selected row and a branch" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
