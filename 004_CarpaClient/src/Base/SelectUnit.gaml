<Form>
  <HiddenField Name="unitsid" />
  <HiddenField Name="Ptypeid" />
  <XWGrid Name="grid" />
  <Button Name="Add" Text="增加计量单位" />
  <Button Name="Mod" Text="修改计量单位" />
  <Button Name="Del" Text="删除计量单位" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
