<Form>
  <XWGrid Name="grid" />
  <Button Name="btnSearch" Text="The Ok handler is attached after ExecuteModal returns" />
  <Button Name="UpLoadStype" Text="上传分支机构" />
</Form>
