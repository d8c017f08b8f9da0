<Form>
  <XWGrid Name="grid" />
  <Button Name="btnSearchEm" Text="查询操作员" />
  <Button Name="btnOk" Text="检查" />
</Form>
