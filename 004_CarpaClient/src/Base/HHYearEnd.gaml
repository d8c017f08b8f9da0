<Form>
  <Hotkey Name="__hotkey1" />
  <RadioButton Name="ccRNoMutiYear" Text="OnChangeRB" />
  <RadioButton Name="ccRMutiYear" Text="OnChangeRB" />
  <Image Name="img1" />
  <VPanel Name="OneYear" />
  <VPanel Name="balancePanel" />
  <Label Name="Flabel6" />
  <CheckBox Name="Draft_Box" />
  <CheckBox Name="CreatSelectAccount" />
  <DropDownEdit Name="PtypeOperation" />
  <DropDownEdit Name="PromoBill_Box" />
  <DropDownEdit Name="AQPriceBill_Box" />
  <DropDownEdit Name="ApplyGoods_Box" />
  <CheckBox Name="CbChkDate" Text="DoCbChkDateChange" />
  <DateEdit Name="ccEndDate" />
  <HPanel Name="RgChooseGain" />
  <RadioButton Name="rbMoney" />
  <RadioButton Name="rbNotAllot" />
  <VPanel Name="MoneYear" />
  <VPanel Name="DbalancePanel" />
  <Label Name="DFlabel8" />
  <GraspTextEdit Name="YearName" />
  <HPanel Name="RgChooseGain1" />
  <RadioButton Name="rbMoney1" />
  <RadioButton Name="rbNotAllot1" />
  <GraspButton Name="YearEndOk" Text="OnYearEndOk" />
  <GraspCancelButton Name="SysCancel" />
</Form>
