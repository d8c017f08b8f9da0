<Form>
  <XWGrid Name="Grid" />
  <GraspButton Name="OK" Text="doGirdDoubleClick" />
</Form>
