<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="上传选中的客户信息" />
  <Button Name="btnDelete" Text="删除" />
</Form>
