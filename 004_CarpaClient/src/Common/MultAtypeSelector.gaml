<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="单据查询方法" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button2" Text="doBtnOkClick" />
</Form>
