<Form>
  <VBlock Name="PersonalBlockLeft" />
  <Run Name="PersonalRunLeft" />
  <VBlock Name="PersonalBlockRight" />
  <Run Name="PersonalRunRight" />
</Form>
