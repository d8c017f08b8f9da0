<Form>
  <HiddenField Name="sourceData" />
  <TreeView Name="tree" />
  <ImageButton Name="__imageButton1" />
  <ImageButton Name="__imageButton2" />
  <ImageButton Name="__imageButton3" />
  <ImageButton Name="__imageButton4" />
  <DataGrid Name="gridData" />
  <Label Name="NoticesSet" />
  <Button Name="btnSub" Text="提交" />
  <Button Name="btnClose" Text="关闭" />
</Form>
