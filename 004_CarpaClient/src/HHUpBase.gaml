<Form>
  <XWGrid Name="grid" />
  <GraspButton Name="UpData" Text="DoUpData" />
</Form>
