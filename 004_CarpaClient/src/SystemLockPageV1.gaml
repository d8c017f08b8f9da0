<Form>
  <DropDownEdit Name="LockScreenTime" />
  <Button Name="SetLockScreenTime" Text="DoSetLockScreenTime" />
  <PasswordEdit Name="pwd" DataField="pwd" />
  <Button Name="btnLogin" Text="DoUnLockClick" />
</Form>
