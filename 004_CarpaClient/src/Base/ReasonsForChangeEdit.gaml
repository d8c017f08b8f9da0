<Form>
  <HiddenField Name="NId" />
  <HiddenField Name="Type" />
  <TextEdit Name="txtUserCode" />
  <TextEdit Name="txtFullName" />
  <XWGrid Name="grid" />
  <MemoEdit Name="comment" />
  <Button Name="btnOk" Text="保存" />
</Form>
