<Form>
  <ListBox Name="tabList" />
  <PageControl Name="mainTab" />
  <DropDownEdit Name="MenName" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <HPanel Name="Pass" />
  <RadioButtonList Name="SaveType" />
  <DropDownEdit Name="PosName" />
  <GraspXWSelectorEdit Name="Ktype" />
  <DropDownEdit Name="PosCostMode" />
  <Hotkey Name="__hotkey1" />
  <PageControl Name="tab" />
  <TabPage Name="CustomHotKey" />
  <TextEdit Name="SnInputEdit" />
  <RadioButtonList Name="HotKeyOperationMode" />
  <TabPage Name="SysHotKey" />
  <GraspGrid Name="bkGrid" />
  <GraspButton Name="__graspButton1" Text="PosSetting" />
  <GraspButton Name="__graspButton2" Text="设置重量秤" />
  <GraspButton Name="__graspButton3" Text="BarCodeSetting" />
  <PosPrint Name="Pos" />
  <GraspButton Name="__graspButton4" Text="RetailPosPrint" />
  <GraspButton Name="__graspButton5" Text="LeaveWorkPosPrint" />
  <GraspButton Name="__graspButton6" Text="RetailPosPrint" />
  <HPanel Name="HotKeyBtnPnl" />
  <GraspButton Name="__graspButton7" Text="DoDefaultHotKey" />
  <HPanel Name="BalanceKeyBtnPnl" />
  <GraspButton Name="__graspButton8" Text="DoMoveUp" />
  <GraspButton Name="__graspButton9" Text="DoMoveDown" />
  <GraspButton Name="__graspButton10" Text="DoSave" />
  <GraspCancelButton Name="btnCancel" />
</Form>
