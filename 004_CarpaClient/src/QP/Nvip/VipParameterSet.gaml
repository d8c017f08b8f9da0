<Form>
  <PageControl Name="VipParametersSet" />
  <TabPage Name="VipBaseInfoSet" />
  <NumberEdit Name="MinCanUseCent" DataField="MinCanUseCent" />
  <CheckBox Name="VipCardDoNotInput" Text="禁用或开启读卡器时会员卡信息失效" DataField="VipCardDoNotInput" />
  <CheckBox Name="VipCardBlurSearch" DataField="VipCardBlurSearch" />
  <CheckBox Name="VipJfTip" Text="兑换积分设置" />
  <NumberEdit Name="VipJfChangeNumber" DataField="VipJfChangeNumber" />
  <CheckBox Name="VipLowerTip" Text="docheckbox" />
  <NumberEdit Name="VipLowerNumber" />
  <CheckBox Name="VipChangeSend" Text="若开启会员短信" />
  <CheckBox Name="UpgradePoint" Text="积分升级" DataField="UpgradePoint" />
  <CheckBox Name="UpgradePointToVip" DataField="UpgradePointToVip" />
  <RadioButtonList Name="RepairItemsDiscountType" DataField="RepairItemsDiscountType" />
  <TabPage Name="VipCardReaderSet" />
  <DropDownEdit Name="CardReaderSelector" />
  <DropDownEdit Name="CardCOM" />
  <DropDownEdit Name="CardBaud" />
  <Button Name="CardReaderCheck" Text="检测读卡器" />
  <CheckBox Name="UseCardReaderEquipment" Text="是否启用会员读卡器" DataField="UseCardReaderEquipment" />
  <Button Name="__button1" Text="doConfirm" />
  <Button Name="__button2" Text="doDelete" />
</Form>
