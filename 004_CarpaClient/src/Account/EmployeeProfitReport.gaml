<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="Employee" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="SelectSubject" />
  <Button Name="__button3" Text="店员明细" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
</Form>
