<Form>
  <PasswordEdit Name="PassWordEdit" />
  <TextEdit Name="Comment" />
  <Button Name="btnOk" Text="Closes only when a password is entered and" />
</Form>
