<Form>
  <HiddenField Name="parid" />
  <XWGrid Name="grid" />
  <Button Name="btnView" Text="doView" />
  <Button Name="btnEdit" Text="修改数据" />
</Form>
