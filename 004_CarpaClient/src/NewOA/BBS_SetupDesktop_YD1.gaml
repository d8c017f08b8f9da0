<Form>
  <RadioButtonList Name="radioMenuList" />
  <XWGrid Name="grid" />
  <Button Name="btnOK" Text="保存菜单预订信息" />
  <Button Name="btnAdvanced" Text="doAdvanced" />
</Form>
