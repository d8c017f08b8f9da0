<Form>
  <HiddenField Name="nid" />
  <HiddenField Name="IsUse" />
  <TextEdit Name="userCode" />
  <TextEdit Name="fullName" />
  <TextEdit Name="accountNumber" />
  <XWSelectorEdit Name="sTypeId" />
  <XWSelectorEdit Name="bankId" />
  <XWSelectorEdit Name="atypeId" />
  <DateEdit Name="createDate" />
  <Label Name="Cid" />
  <MemoEdit Name="comment" />
  <Button Name="btnOk" Text="确定按钮点击响应事件" />
</Form>
