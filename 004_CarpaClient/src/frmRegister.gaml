<Form>
  <GraspTextEdit Name="teUserCode" />
  <GraspTextEdit Name="teFullName" />
  <DropDownEdit Name="teMenType" />
  <GraspTextEdit Name="teTel" />
  <GraspTextEdit Name="MenTranPwd" />
  <GraspTextEdit Name="teComment" />
  <VSpacer Name="VSpacer1" />
  <HPanel Name="HPanel1" />
  <DropDownEdit Name="tePriceType" />
  <GraspNumberEdit Name="teDiscount" />
  <GraspXWSelectorEdit Name="Ktype" />
  <VSpacer Name="VSpacer2" />
  <HPanel Name="HPanel2" />
  <GraspXWSelectorEdit Name="RType" />
  <GraspXWSelectorEdit Name="OutKtype" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspButton Name="btnSure" Text="DoSure" />
</Form>
