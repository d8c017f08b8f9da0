<Form>
  <Label Name="MarkTitle" />
  <GraspGrid Name="GridBill" />
  <GraspGrid Name="GridDetails" />
  <GraspButton Name="__graspButton1" Text="搜索" />
  <GraspButton Name="__graspButton2" Text="DoAllSelect" />
  <GraspButton Name="__graspButton3" Text="DoCancelSelect" />
  <GraspButton Name="QRCodeScan" Text="扫单开票" />
  <GraspButton Name="BtnOK" Text='invoicetype "0" returns whole documents from the bill grid' />
</Form>
