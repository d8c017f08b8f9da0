<Form>
  <Label Name="TitleLabel" />
  <Label Name="Btype" />
  <XWGrid Name="MainGrid">
    <TextColumn Name="__卍MainGrid卍textColumn1" />
    <TextColumn Name="__卍MainGrid卍textColumn2" />
    <XWNumberColumn Name="__卍MainGrid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍MainGrid卍xWNumberColumn2" />
  </XWGrid>
  <GraspButton Name="Add" Text="DoAdd" />
  <GraspButton Name="Del" Text="DoDel" />
  <GraspButton Name="Cancel" Text="DoCancel" />
  <CancelButton Name="CancelB" />
</Form>
