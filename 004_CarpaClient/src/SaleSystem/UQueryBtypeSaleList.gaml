<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="Checks the inputs in a fixed order and shows only the first failure" />
  <XWGrid Name="grid" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
