<Form>
  <TextLabel Name="MerchantName" />
  <VPanel Name="ContainerNoBindMsg" />
  <HPanel Name="ContainerNoBindBtn" />
  <Button Name="btnRegister" Text="OnRegister" />
  <Button Name="btnBind" Text="OnBind" />
  <HPanel Name="ContainerBindBtn" />
  <Button Name="btnUpdatePwd" Text="OnUpdatePwd" />
</Form>
