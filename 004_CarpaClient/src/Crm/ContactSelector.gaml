<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="确定" />
  <Button Name="__button2" Text="查询联系人" />
</Form>
