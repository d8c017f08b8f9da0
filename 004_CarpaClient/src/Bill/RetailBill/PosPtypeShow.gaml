<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Label Name="AddTotal" />
  <GraspButton Name="BtnOk" Text="DoOK" />
  <GraspCancelButton Name="CloseBtn" />
</Form>
