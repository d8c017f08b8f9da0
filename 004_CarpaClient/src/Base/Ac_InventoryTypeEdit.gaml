<Form>
  <HiddenField Name="NId" />
  <HiddenField Name="Type" />
  <HiddenField Name="isUsed" />
  <TextEdit Name="txtUserCode" />
  <TextEdit Name="txtFullName" />
  <XWGrid Name="grid" />
  <MemoEdit Name="comment" />
  <Button Name="btnOk" Text="doOk" />
</Form>
