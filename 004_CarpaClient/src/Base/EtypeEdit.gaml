<Form>
  <GraspTextEdit Name="Fullname" DataField="Fullname" />
  <GraspTextEdit Name="UserCode" DataField="UserCode" />
  <GraspXWSelectorEdit Name="Department" />
  <GraspTextEdit Name="PinyinCode" />
  <GraspDateEdit Name="Birthday" />
  <GraspTextEdit Name="Telephone" />
  <GraspNumberEdit Name="PreferentialUpper" />
  <GraspTextEdit Name="Position" />
  <GraspNumberEdit Name="LowLimitDiscount" />
  <GraspTextEdit Name="Address" />
  <DropDownEdit Name="BeloneMen" />
  <CheckBox Name="Stop" />
  <CheckBox Name="IncreaseNumber" Text="DoLostFocusForBsf" />
  <VPanel Name="CustomFields" />
  <PageControl Name="EtypeInfo" />
  <TabPage Name="Commission" />
  <XWGrid Name="CommissionGrid">
    <Column DataField="pickupmode" />
  </XWGrid>
  <GraspButton Name="Add" Text="DoAddClick" />
  <GraspButton Name="Delete" Text="DoDeleteClick" />
  <TabPage Name="OtherInfo" />
  <GraspMemoEdit Name="Comment" />
  <Image Name="EtypePhoto" />
  <GraspButton Name="ImageManage" Text="DoImageMananaClick" />
  <GraspButton Name="ImageDelete" Text="DoImageDeleted" />
  <GraspButton Name="ByYourself" Text="DoCustomClick" />
  <GraspButton Name="Confirm" Text="点击OK按钮" />
  <CancelButton Name="Cancel" Text="图片还原" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
</Form>
