<Form xmlns:CarpaClient="CarpaClient">
  <TreeView Name="tree1" />
  <CarpaClient:A8Grid Name="grid" />
</Form>
