<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <XWGrid Name="grid">
    <Column DataField="tichengrate" />
  </XWGrid>
  <Button Name="btnView" Text="查看" />
  <Button Name="btnEdit" Text="编辑" />
  <Button Name="btnDelete" Text="删除" />
</Form>
