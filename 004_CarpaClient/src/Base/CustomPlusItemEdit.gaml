<Form>
  <TreeView Name="tree" />
  <Button Name="__button1" Text="添加项" />
  <Button Name="__button2" Text="删除组合项" />
  <XWGrid Name="grid" />
  <Button Name="AddItem" Text="AddItemValue" />
  <Button Name="DeleteItem" Text="删除项值" />
</Form>
