<Form>
  <TextEdit Name="filter" />
  <Button Name="__button1" Text="QueryClick" />
  <TreeView Name="tree" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button2" Text="SubOk" />
</Form>
