<Form>
  <SpeedButton Name="showTree" />
</Form>
