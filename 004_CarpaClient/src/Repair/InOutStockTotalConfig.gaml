<Form>
  <HiddenField Name="nFlag" />
  <CheckBox Name="xsth" />
  <CheckBox Name="by" />
  <CheckBox Name="czrk" />
  <CheckBox Name="bjdbrk" />
  <CheckBox Name="cg" />
  <CheckBox Name="wxdbrk" />
  <CheckBox Name="tjrk" />
  <CheckBox Name="cgth" />
  <CheckBox Name="tjdbck" />
  <CheckBox Name="bs" />
  <CheckBox Name="czck" />
  <CheckBox Name="bjdbck" />
  <CheckBox Name="xs" />
  <CheckBox Name="wxdbck" />
  <CheckBox Name="tjck" />
  <CheckBox Name="xswbdsp" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
