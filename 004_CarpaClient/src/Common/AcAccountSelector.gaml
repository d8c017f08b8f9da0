<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doQuery" />
  <TreeView Name="tree" />
  <XWGrid Name="grid" />
  <Button Name="Add" Text="doAdd" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
