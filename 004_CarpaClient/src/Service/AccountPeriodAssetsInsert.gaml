<Form>
  <Label Name="InsertLable" />
  <XWGrid Name="grid">
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="表格已无数据时清除本科目的引入数据" />
</Form>
