<Form>
  <DataGrid Name="grid1" />
  <DataGrid Name="grid2" />
  <DataGrid Name="grid3" />
  <XWPrintButton Name="btnPrint" />
</Form>
