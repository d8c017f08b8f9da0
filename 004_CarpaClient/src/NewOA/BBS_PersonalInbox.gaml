<Form>
  <XWGrid Name="grid">
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="删除" />
  <Button Name="__button2" Text="写邮件" />
</Form>
