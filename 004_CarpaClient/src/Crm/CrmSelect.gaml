<Form>
  <Label Name="Caption" />
  <XWGrid Name="MainGrid">
    <Column DataField="selected" />
  </XWGrid>
  <GraspButton Name="SelectBtn" Text="DoSelectClick" />
  <GraspButton Name="AddBtn" Text="DoAddClick" />
</Form>
