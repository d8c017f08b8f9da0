<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="过滤器改变事件" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
  </XWGrid>
  <Button Name="__button2" Text="当点击了确定按钮时触发" />
</Form>
