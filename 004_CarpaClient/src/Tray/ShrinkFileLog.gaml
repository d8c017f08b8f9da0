<Form>
  <DataGrid Name="gridata" />
  <Button Name="btnOk" Text="btnOk" />
</Form>
