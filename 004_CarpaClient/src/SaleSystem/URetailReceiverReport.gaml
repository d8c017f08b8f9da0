<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="operate" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="ShowDayDetail" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
