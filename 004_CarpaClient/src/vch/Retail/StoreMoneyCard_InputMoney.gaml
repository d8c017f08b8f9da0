<Form>
  <Label Name="lbYS" />
  <TextEdit Name="VipCardNo" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <PasswordEdit Name="VipCardPassword" />
  <Button Name="btnCheckCard" Text="OnCheckCard" />
  <NumberEdit Name="Total" />
  <Button Name="btnOk" Text="OnOkClick" />
</Form>
