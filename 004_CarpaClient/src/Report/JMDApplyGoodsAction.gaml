<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <VBlock Name="FormPanle" />
  <Label Name="PageTitle" />
  <HPanel Name="SecongRight" />
  <DropDownEdit Name="AuditState" />
  <DropDownEdit Name="Filter" />
  <GraspGrid Name="BillGrid" />
  <GraspGrid Name="GoodsGrid" />
  <VBlock Name="AuditPanel" />
  <TextLabel Name="AuditOne" />
  <TextLabel Name="AuditThree" />
  <TextLabel Name="AuditFive" />
  <TextLabel Name="AuditTwo" />
  <TextLabel Name="AuditFour" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="bQuery" Text="点击 按钮时调用" />
  <GraspButton Name="bAdd" Text="点击 增加 按钮时调用" />
  <GraspButton Name="bModify" Text="点击 修改 按钮时调用" />
  <GraspButton Name="bDelete" Text="点击 删除 按钮时调用" />
  <GraspButton Name="bComplete" Text="点击 强制完成 按钮时调用" />
  <GraspButton Name="bBuild" Text="点击 生成配送 按钮时调用" />
  <GraspButton Name="bAudit" Text="点击 审核 按钮时调用" />
  <GraspButton Name="bBillView" Text="点击 查看 按钮时调用" />
  <HPanel Name="BottomRightLeft" />
  <GraspButton Name="Help" Text="点击 帮助 按钮时调用" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="Close" />
  <HPanel Name="BottomRightRight" />
</Form>
