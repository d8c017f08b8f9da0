<Form>
  <HiddenField Name="hdfTag" />
  <HiddenField Name="hdcardid" />
  <HiddenField Name="fTag" />
  <TextEdit Name="teCardNo" />
  <XWSelectorEdit Name="VipType" />
  <DateEdit Name="deValidDay" />
  <TextEdit Name="teVipDiscount" />
  <TextEdit Name="ddeState" />
  <PasswordEdit Name="tePassword" />
  <Button Name="btnModifyPwd" Text="doshowpsw" />
  <CheckBox Name="cardStateIsStart" />
  <XWSelectorEdit Name="HandOutDept" />
  <CheckBox Name="chkStorageWhenFinish" />
  <TabPage Name="tpCardholderInfo" />
  <TextEdit Name="teCardholder" DataField="teCardholder" />
  <TextEdit Name="holderpy" />
  <DateEdit Name="deBirthday" />
  <TextEdit Name="tePhone" />
  <TextEdit Name="teIDNo" />
  <DateEdit Name="deSendOutDay" />
  <TextEdit Name="teEmail" />
  <DropDownEdit Name="ddeSex" />
  <TextEdit Name="teAddress" />
  <TextEdit Name="teWorkingUnit" />
  <TextEdit Name="teRemark" />
  <TabPage Name="tpConsumeInfo" />
  <NumberEdit Name="neCumulateConsumeTotal" />
  <NumberEdit Name="neCumulateIntegralTotal" />
  <NumberEdit Name="neStorageTotal" />
  <Button Name="__button1" Text="doSave" />
</Form>
