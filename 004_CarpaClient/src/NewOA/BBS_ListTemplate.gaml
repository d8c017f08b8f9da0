<Form>
  <Label Name="moretype" />
  <Label Name="more" />
  <DataGrid Name="grid" />
</Form>
