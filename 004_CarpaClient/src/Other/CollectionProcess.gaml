<Form>
  <Label Name="Header" />
  <Label Name="Situation" />
  <Label Name="BName" />
  <TextLabel Name="BFullName" />
  <Label Name="TotalMoney" />
  <Label Name="BillDate" />
  <Label Name="ClassName" />
  <Label Name="Money" />
  <Label Name="BillNumber" />
  <TextLabel Name="Abstract" />
  <Label Name="ProcessName" />
  <XWGrid Name="ProcessGrid">
    <Column DataField="gatheringnumber" />
    <Column DataField="gatheringdate" />
    <Column DataField="currtotal" />
  </XWGrid>
  <GraspButton Name="ProcessBill" Text="DoProcessBillClick" />
</Form>
