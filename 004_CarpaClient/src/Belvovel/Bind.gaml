<Form>
  <PasswordEdit Name="pwd" />
  <Button Name="__button1" Text="Binds a supplier account" />
</Form>
