<Form>
  <DataGrid Name="grid" />
</Form>
