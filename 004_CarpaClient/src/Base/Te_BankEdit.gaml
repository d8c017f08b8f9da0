<Form>
  <HiddenField Name="nid" />
  <TextEdit Name="userCode" />
  <TextEdit Name="fullName" />
  <TextEdit Name="PhoneNum" />
  <TextEdit Name="ContactMan" />
  <TextEdit Name="Address" />
  <MemoEdit Name="comment" />
  <Button Name="btnOk" Text="doOk" />
</Form>
