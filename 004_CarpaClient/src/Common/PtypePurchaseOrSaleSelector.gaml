<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnDateSearch" Text="按日期进行搜索" />
  <Button Name="btnSelect" Text="快速录单" />
</Form>
