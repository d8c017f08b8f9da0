<Form>
  <HiddenField Name="receivername" />
  <HiddenField Name="receivertypeid" />
  <CheckBox Name="selall" Text="全选与取消全选" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="SendMesg" Text="发邮件" />
</Form>
