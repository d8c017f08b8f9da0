<Form>
  <TextEdit Name="dogNumber" />
  <TextEdit Name="registerCode" />
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" Text="onRad2Click" />
  <Button Name="btnRegister" Text="doRegisterDog" />
  <Button Name="btnRegisterStatus" Text="doQueryRegisterStatus" />
  <Button Name="btnUpdate" Text="doUpdateDog" />
  <Button Name="btnUnBind" Text="doUnBindDog" />
  <Button Name="btnActivation" Text="确认" />
</Form>
