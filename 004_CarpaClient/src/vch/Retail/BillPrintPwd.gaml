<Form>
  <PasswordEdit Name="pwd" DataField="pwd" />
  <Button Name="__button1" Text="doOK" />
</Form>
