<Form>
  <TextEdit Name="txtSearch" />
  <Button Name="btnSearch" Text="查询" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnOk" Text="处理确定" />
</Form>
