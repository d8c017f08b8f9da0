<Form>
  <Label Name="PageTitle" />
  <PageControl Name="ModeTab" />
  <ListBox Name="TabList0" />
  <PageControl Name="MainTab0" />
  <CheckBox Name="ck_pos" />
  <CheckBox Name="ck_sms" />
  <CheckBox Name="ck4" />
  <RadioButtonList Name="SaveType" />
  <DropDownEdit Name="LimitDiscount" />
  <CheckBox Name="ck1" Text="DoCheck1" />
  <DropDownEdit Name="RetailZeroMode" />
  <DropDownEdit Name="drp1" />
  <CheckBox Name="ck3" Text="DoCheck3" />
  <NumberEdit Name="MaxTotal" />
  <DropDownEdit Name="PosCostMode" />
  <TabPage Name="tabAccredit" />
  <Label Name="lblMdName" />
  <TreeView Name="tree" />
  <PageControl Name="AccreditTypeTab" />
  <GraspGrid Name="GridPtype" />
  <GraspGrid Name="GridBtype" />
  <GraspGrid Name="GridAccount" />
  <GraspButton Name="__graspButton1" Text="DoRowSelect" />
  <GraspButton Name="__graspButton2" Text="DoAllSelect" />
  <GraspButton Name="__graspButton3" Text="DoClear" />
  <ListBox Name="TabList1" />
  <PageControl Name="MainTab1" />
  <DropDownEdit Name="MenName" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <DropDownEdit Name="PosName" />
  <GraspXWSelectorEdit Name="Ktype" />
  <TabPage Name="CustomHotKey" />
  <TextEdit Name="SnInputEdit" />
  <RadioButtonList Name="HotKeyOperationMode" />
  <TabPage Name="SysHotKey" />
  <GraspButton Name="__graspButton4" Text="DoDefaultHotKey" />
  <GraspButton Name="__graspButton5" Text="PosSetting" />
  <GraspButton Name="__graspButton6" Text="重量盘设置" />
  <GraspButton Name="__graspButton7" Text="BarCodeSetting" />
  <PosPrint Name="Pos" />
  <GraspButton Name="__graspButton8" Text="RetailPosPrint" />
  <GraspButton Name="__graspButton9" Text="POS打印零售交班小票-测试" />
  <GraspButton Name="__graspButton10" Text="RetailPosPrint" />
  <GraspButton Name="__graspButton11" Text="DoHelp" />
  <GraspButton Name="__graspButton12" Text="DoSave" />
  <GraspCancelButton Name="btnCancel" />
</Form>
