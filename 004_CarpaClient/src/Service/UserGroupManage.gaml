<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="增加角色" />
  <XWGrid Name="grid1" />
  <Button Name="__button2" Text="删除角色" />
</Form>
