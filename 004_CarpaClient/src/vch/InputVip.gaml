<Form>
  <TextEdit Name="VipCardNo" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <Button Name="btnQueryVip" Text="OnQueryVip" />
  <PasswordEdit Name="InputVipPassword" />
  <Button Name="btnOk" Text="OnOk" />
  <Button Name="btnClear" Text="OnClear" />
  <CloseButton Name="btnClose" />
</Form>
