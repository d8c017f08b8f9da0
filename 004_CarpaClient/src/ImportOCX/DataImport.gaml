<Form>
  <Label Name="lblTitle" />
  <TreeView Name="tree1" />
  <XWGrid Name="grid" />
</Form>
