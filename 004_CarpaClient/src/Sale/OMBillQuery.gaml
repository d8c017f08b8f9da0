<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="浏览界面刷新" />
  <Button Name="__button2" Text="单据生成" />
  <Button Name="__button3" Text="单据附件浏览" />
</Form>
