<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="CardId" />
  <GraspTextEdit Name="CardBegin" />
  <GraspTextEdit Name="CardEnd" />
  <GraspNumberEdit Name="CardCount" />
  <GraspDropDownEdit Name="VipCardType" />
  <GraspDateEdit Name="HandOutDate" />
  <GraspDateEdit Name="ValidDate" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspDropDownEdit Name="Men" />
  <ButtonEdit Name="SponorCardNo" />
  <CheckBox Name="ChkDiscountcard" />
  <CheckBox Name="ChkIntegral" />
  <CheckBox Name="ChkExtend" />
  <CheckBox Name="ChkLssave" />
  <CheckBox Name="ChkVipPrice" />
  <GraspNumberEdit Name="IniTotal" />
  <GraspNumberEdit Name="IniintegralQty" />
  <GraspNumberEdit Name="NowTotal" />
  <GraspNumberEdit Name="NowinitegralQty" />
  <GraspNumberEdit Name="IniSave" />
  <GraspNumberEdit Name="PaySave" />
  <GraspNumberEdit Name="RemainSave" />
  <GraspNumberEdit Name="PayTotal" />
  <GraspXWSelectorEdit Name="PayAccount" />
  <GraspNumberEdit Name="YhTotal" />
  <GraspXWSelectorEdit Name="YhAccount" />
  <Label Name="Single" />
  <Label Name="AllPay" />
  <Label Name="ChargeTotal" />
  <Label Name="AllYh" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Help" Text="帮助" />
  <CheckBox Name="CheckWrite" />
  <GraspButton Name="__graspButton1" Text="确定按钮事件" />
  <GraspCancelButton Name="__graspCancelButton1" Text="取消按钮事件" />
</Form>
