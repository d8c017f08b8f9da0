<Form>
  <CheckBox Name="ck1" Text="DoSelect" DataField="ck1" />
  <DropDownEdit Name="drp1" />
  <CheckBox Name="ck2" Text="DoSelect" DataField="ck2" />
  <DropDownEdit Name="drp2" />
  <CheckBox Name="ck3" Text="DoSelect" DataField="ck3" />
  <NumberEdit Name="MaxTotal" />
  <CheckBox Name="ck4" Text="DoSelect" />
  <CheckBox Name="ck_pos" />
  <CheckBox Name="ck_sms" />
  <DropDownEdit Name="LimitDiscount" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Etype" />
  <DropDownEdit Name="PosCostMode" />
  <HPanel Name="Pass" />
  <RadioButtonList Name="SaveType" />
  <DropDownEdit Name="MenName" />
  <DropDownEdit Name="PosName" />
  <GraspButton Name="__graspButton1" Text="PosSetting" />
  <GraspButton Name="__graspButton2" Text="BarCodeSetting" />
  <GraspButton Name="__graspButton3" Text="零售打印设置" />
  <GraspButton Name="__graspButton4" Text="零售打印设置" />
  <GraspButton Name="__graspButton5" Text="交班打印测试" />
  <GraspButton Name="__graspButton6" Text="btnSetZLPosClick" />
  <GraspButton Name="__graspButton7" Text="FuncKeySet" />
  <GraspButton Name="__graspButton8" Text="PosGrant" />
  <PosPrint Name="Pos" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="__graspButton9" Text="DoSave" />
  <GraspCancelButton Name="btnCancel" />
</Form>
