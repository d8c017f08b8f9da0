<Form>
  <HiddenField Name="sourceData" />
  <TreeView Name="tree" />
  <ImageButton Name="__imageButton1" />
  <ImageButton Name="__imageButton2" />
  <ImageButton Name="__imageButton3" />
  <ImageButton Name="__imageButton4" />
  <DataGrid Name="gridData" />
  <Button Name="btnSub" Text="All follow-up work runs in the service callback" />
  <Button Name="btnClose" Text="Compares old and new lists as comma-joined menu ids" />
</Form>
