<Form>
  <DataGrid Name="gridata" />
  <Button Name="btnRefresh" Text="doRefreshAccountList" />
</Form>
