<Form>
  <TreeView Name="tree1" />
  <TreeView Name="tree2" />
  <TreeView Name="tree3" />
</Form>
