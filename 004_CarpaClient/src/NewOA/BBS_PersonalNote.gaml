<Form>
  <Button Name="__button1" Text="个人办公" />
  <XWGrid Name="grid">
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="__button2" Text="新增便笺" />
  <Button Name="__button3" Text="搜索" />
</Form>
