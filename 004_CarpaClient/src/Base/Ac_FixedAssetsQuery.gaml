<Form>
  <HiddenField Name="parid" />
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <Button Name="btnView" Text="doView" />
  <Button Name="btnEdit" Text="修改数据" />
</Form>
