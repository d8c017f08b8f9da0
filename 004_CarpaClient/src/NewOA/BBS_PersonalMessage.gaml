<Form>
  <HiddenField Name="szmessagetype" />
  <HiddenField Name="szmessagertypeid" />
  <HiddenField Name="szmessagelevel" />
  <CheckBox Name="selAll" Text="全选按钮事件" />
  <Button Name="__button1" Text="跳转到桌面" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="__button2" Text="搜索" />
  <Button Name="__button3" Text="发送信息" />
  <Button Name="__button4" Text="删除" />
</Form>
