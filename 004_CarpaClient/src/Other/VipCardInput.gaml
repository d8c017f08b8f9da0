<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="head" />
  <GraspTextEdit Name="CardNumber" />
  <GraspDropDownEdit Name="VipCardType" />
  <GraspTextEdit Name="Holder" />
  <GraspTextEdit Name="CertificateNumber" />
  <GraspDateEdit Name="Birthday" />
  <GraspTextEdit Name="Telephone" />
  <Image Name="ImagePhoto" />
  <GraspTextEdit Name="Address" />
  <DropDownEdit Name="Stores" />
  <HiddenField Name="VipCardState" />
  <GraspDateEdit Name="IssuanceDate" />
  <GraspDateEdit Name="ValidDate" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspTextEdit Name="VipCardStateFullname" />
  <GraspNumberEdit Name="VipCardDiscount" />
  <ButtonEdit Name="SponorCardNo" />
  <Label Name="Sponornumber" />
  <CheckBox Name="DiscountCard" />
  <CheckBox Name="IntegralCard" />
  <CheckBox Name="LimitCard" />
  <CheckBox Name="StoredValueCard" />
  <CheckBox Name="VipPriceCard" />
  <GraspNumberEdit Name="InitialSpentMoney" />
  <GraspNumberEdit Name="InitialIntegral" />
  <GraspNumberEdit Name="TotalPayMoney" />
  <GraspNumberEdit Name="TotalIntegral" />
  <GraspNumberEdit Name="InitialMoney" />
  <GraspNumberEdit Name="TotalMoney" />
  <GraspNumberEdit Name="RemainMoney" />
  <GraspMemoEdit Name="Comment" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Help" Text="帮助" />
  <GraspButton Name="SelPhoto" Text="照片上传" />
  <GraspButton Name="DelPhoto" Text="照片删除" />
  <GraspButton Name="Confirm" Text="确定按扭事件" />
  <GraspCancelButton Name="Close" />
</Form>
