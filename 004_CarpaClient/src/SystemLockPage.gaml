<Form>
  <Image Name="logo" />
  <DropDownEdit Name="LockScreenTime" />
  <Button Name="SetLockScreenTime" Text="DoSetLockScreenTime" />
  <PasswordEdit Name="pwd" DataField="pwd" />
  <ImageButton Name="__imageButton1" />
</Form>
