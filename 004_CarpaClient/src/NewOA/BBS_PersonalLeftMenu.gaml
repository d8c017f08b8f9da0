<Form>
  <TreeView Name="personalView" />
</Form>
