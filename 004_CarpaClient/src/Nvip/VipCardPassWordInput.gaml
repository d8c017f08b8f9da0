<Form>
  <PasswordEdit Name="PWord" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
