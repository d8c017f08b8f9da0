<Form>
  <HPanel Name="ArPanel" />
  <Label Name="TotalMoney" />
  <Button Name="btnInputVip" Text="录入会员卡信息" />
  <Hotkey Name="HotInputVip" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <Column DataField="ntotalmoney" />
  </XWGrid>
  <VPanel Name="vpBrand" />
  <XWGrid Name="lanvatoGrid">
    <XWNumberColumn Name="__卍lanvatoGrid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍lanvatoGrid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍lanvatoGrid卍xWNumberColumn3" />
    <RowDeleteColumn Name="__卍lanvatoGrid卍rowDeleteColumn1" />
    <Column DataField="npreferencemoney" />
    <Column DataField="ntotalinmoney" />
    <Column DataField="nystotalinmoney" />
  </XWGrid>
  <HPanel Name="hpBillType2" />
  <HPanel Name="hpBillType3" />
  <Button Name="__button1" Text="doBtnOkClick" />
  <CloseButton Name="btnClose" />
  <SelectorEdit Name="VipCardSeletor" />
  <TextEdit Name="VipCardNo" />
  <PasswordEdit Name="VipCardPassWord" />
</Form>
