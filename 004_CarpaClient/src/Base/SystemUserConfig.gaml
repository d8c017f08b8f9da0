<Form>
  <PageControl Name="tab" />
  <TabPage Name="TabUser" />
  <GraspTextEdit Name="CompanyFullname" />
  <GraspTextEdit Name="CompanyName" />
  <GraspTextEdit Name="Telephone" />
  <GraspTextEdit Name="Address" />
  <GraspTextEdit Name="Fax" />
  <GraspTextEdit Name="Postalcode" />
  <GraspTextEdit Name="LegalRepresentative" />
  <GraspTextEdit Name="TaxNo" />
  <GraspTextEdit Name="BankCode" />
  <GraspTextEdit Name="HomePage" />
  <Image Name="Logo" />
  <GraspButton Name="SetLogo" Text="设置LOGO" />
  <GraspButton Name="CleanLogo" Text="清除LOGO" />
  <TabPage Name="TabSystem" />
  <CheckBox Name="FStock" />
  <CheckBox Name="IdentifyCode" />
  <DropDownEdit Name="CostMode" />
  <DropDownEdit Name="BalanceMode" />
  <VSpacer Name="KwtypeNameVspacer" />
  <HPanel Name="KwtypeNamePanel" />
  <GraspTextEdit Name="KwtypeName" />
  <VPanel Name="AutoBackUp" />
  <RadioButton Name="BackUpOne" Text="DoBackUpOneClick" />
  <NumberEdit Name="BackUpDays" />
  <RadioButton Name="BackUpTwo" Text="DoBackUpTwoClick" />
  <GraspButton Name="BackUpSet" Text="备份设置" />
  <TabPage Name="TabFunConfig" />
  <CheckBox Name="GatheringBtype" />
  <CheckBox Name="BillDist" />
  <CheckBox Name="PhysicalStock" />
  <HSpacer Name="PhysicalStockSpacer" />
  <CheckBox Name="PriceAudit" />
  <CheckBox Name="UserStockLocation" Text="商品货位开关发生变化" />
  <DropDownEdit Name="FixedMode" />
  <DropDownEdit Name="MenType" />
  <GraspXWSelectorEdit Name="MenInStock" />
  <GraspXWSelectorEdit Name="MenInBtype" />
  <TabPage Name="TabBillConfig" />
  <XWGrid Name="Grid" />
  <TabPage Name="TabDit" />
  <DropDownEdit Name="DitQty" />
  <DropDownEdit Name="DitPrice" />
  <Label Name="DitTaxLable" />
  <DropDownEdit Name="DitTax" />
  <DropDownEdit Name="DitTotal" />
  <DropDownEdit Name="DitDisCount" />
  <TabPage Name="TabBubbleInfo" />
  <XWGrid Name="BubbleDisplayGrid" />
  <NumberEdit Name="DisplayTime" DataField="DisplayTime" />
  <GraspButton Name="Ok" Text="确定" />
  <GraspCancelButton Name="Cancel" Text="DoTabKeyDown" />
</Form>
