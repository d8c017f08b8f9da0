<Form>
  <HiddenField Name="BillDate" />
  <HiddenField Name="VipObject" />
  <SelectorEdit Name="VipCardSeletor" />
  <TextEdit Name="VipCardNo" />
  <PasswordEdit Name="VipCardPassWord" />
  <Button Name="ReadVipCard" Text="读卡器读取会员卡" />
  <Button Name="btnOk" Text="输入是否使用储值卡" />
  <CloseButton Name="btnClose" />
</Form>
