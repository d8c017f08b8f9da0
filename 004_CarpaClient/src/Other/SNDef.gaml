<Form>
  <ButtonEdit Name="located" />
  <ListBox Name="billType" />
  <RadioButtonList Name="defBillNumType" />
  <RadioButtonList Name="defBillNumValid" />
  <CheckBox Name="SnLex2_NoneRepeat" Text="返回编号一直递增" />
  <RadioButtonList Name="defBillNumDate" />
  <CheckBox Name="addPcNumber" Text="DoAddPcNameChange" />
  <GraspTextEdit Name="pcNumber" />
  <CheckBox Name="ckVCHAuto" Text="保存自动编号设置" />
  <PageControl Name="numberSet" />
  <Label Name="pcNum" />
  <DropDownEdit Name="cdFirst" />
  <DropDownEdit Name="cdThird" />
  <DropDownEdit Name="cdFifth" />
  <DropDownEdit Name="cdSeventh" />
  <DropDownEdit Name="cdNinth" />
  <DropDownEdit Name="cdZero" />
  <DropDownEdit Name="cdSecond" />
  <DropDownEdit Name="cdFourth" />
  <DropDownEdit Name="cdSixth" />
  <DropDownEdit Name="cdEighth" />
  <DropDownEdit Name="cdTenth" />
  <Label Name="lblsample" />
  <GraspButton Name="__graspButton1" Text="设置单据类型默认值为零" />
  <GraspButton Name="__graspButton2" Text="SaveAllDate" />
  <RadioButton Name="demoOne" Text="DoDemoOneClick" />
  <RadioButton Name="demoTwo" Text="DoDemoTwoClick" />
  <RadioButton Name="demoThree" Text="DoDemoThreeClick" />
  <RadioButton Name="demoFour" Text="DoDemoFourClick" />
  <RadioButton Name="demoFive" Text="DoDemoFiveClick" />
  <GraspButton Name="__graspButton3" Text="SaveAllDate" />
  <GraspButton Name="Help" Text="DoHelpClick" />
  <GraspButton Name="saveSNDef" Text="DoSaveSNDefClick" />
  <GraspButton Name="Close" Text="DoCloseClick" />
</Form>
