<Form>
  <HiddenField Name="Posid" />
  <HiddenField Name="UserCode" />
  <TextEdit Name="PosUserCode" />
  <TextEdit Name="PosFullName" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="ktypeid" />
  <XWSelectorEdit Name="btype" />
  <XWSelectorEdit Name="etype" />
  <PasswordEdit Name="NewPassWord" />
  <PasswordEdit Name="RepPassWord" />
  <CheckBox Name="IsKeySet" />
  <CheckBox Name="IsQuartersStock" />
  <RadioButton Name="RbIsPassCheck" />
  <RadioButton Name="RbIsticketcount" />
  <MemoEdit Name="edComment" />
  <Button Name="btnOk" Text="保存POS机" />
  <HSpacer Name="hsp" />
</Form>
