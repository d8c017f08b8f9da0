<Form>
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="sPtype" />
  <SpinEdit Name="year" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
</Form>
