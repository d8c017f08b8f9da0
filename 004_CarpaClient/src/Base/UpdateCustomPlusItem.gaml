<Form>
  <TextEdit Name="txtUserCode" />
  <TextEdit Name="txtName" />
  <Label Name="lblBaseItem" />
  <XWGrid Name="BaseItemList" />
  <Button Name="btnAddValue" Text="保存" />
</Form>
