<Form>
  <HiddenField Name="hdPosID" />
  <PasswordEdit Name="posOldPwd" />
  <PasswordEdit Name="posNewPwd" />
  <PasswordEdit Name="posCheckPwd" />
  <Button Name="btnOk" Text="doOk" />
</Form>
