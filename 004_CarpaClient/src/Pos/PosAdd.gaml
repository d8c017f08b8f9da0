<Form>
  <HiddenField Name="hdPosID" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="employeeAdministrator" />
  <TextEdit Name="posNumber" />
  <TextEdit Name="posName" />
  <PasswordEdit Name="posPwd" />
  <PasswordEdit Name="posPwdCheck" />
  <CheckBox Name="posVipKeyIn" />
  <CheckBox Name="posLookOther" />
  <RadioButton Name="posSaveType1" />
  <RadioButton Name="posSaveType2" />
  <TextEdit Name="posRemark" />
  <Button Name="btnOk" Text="doOk" />
</Form>
