<Form>
  <TreeView Name="BomTree" />
  <GraspButton Name="Confirm" Text="查询出选中的数据" />
</Form>
