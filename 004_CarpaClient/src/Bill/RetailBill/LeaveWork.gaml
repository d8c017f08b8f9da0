<Form>
  <Label Name="Cashier" />
  <TextLabel Name="MenName" />
  <TextLabel Name="PosName" />
  <TextLabel Name="StartTime" />
  <TextLabel Name="EndTime" />
  <TextLabel Name="BoxTotal" />
  <TextLabel Name="RealCount" />
  <TextLabel Name="RealTotal" />
  <TextLabel Name="PreferenTotal" />
  <TextLabel Name="RetailCount" />
  <TextLabel Name="RetailTotal" />
  <TextLabel Name="RetailBackCount" />
  <TextLabel Name="RetailBackTotal" />
  <GraspGrid Name="grid" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="btnOK" Text="doOK" />
  <GraspCancelButton Name="BtnClose" Text="DoClose" />
</Form>
