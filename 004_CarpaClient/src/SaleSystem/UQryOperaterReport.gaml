<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="operate" />
  <Button Name="__button1" Text="方法[doStat]" />
  <XWGrid Name="grid" />
  <Button Name="btnVeiw" Text="doShowVeiw" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
