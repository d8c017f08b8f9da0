<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <XWGrid Name="grid" />
  <Button Name="btnView" Text="查看" />
  <Button Name="btnEdit" Text="修改" />
  <Button Name="btnDelete" Text="删除" />
</Form>
