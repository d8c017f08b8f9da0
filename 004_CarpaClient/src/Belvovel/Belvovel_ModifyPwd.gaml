<Form>
  <TextEdit Name="merchantname" />
  <PasswordEdit Name="pwd" />
  <Button Name="__button1" Text="DoOk" />
</Form>
