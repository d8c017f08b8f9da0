<Form>
  <Label Name="MarkTitle" />
  <GraspGrid Name="GridBill">
    <Column DataField="ptypeid" />
    <Column DataField="todate" />
    <Column DataField="dtypeid" />
    <Column DataField="btypeid" />
    <Column DataField="ktypeid" />
    <Column DataField="summary" />
    <Column DataField="selected" />
  </GraspGrid>
  <GraspGrid Name="GridDetails">
    <Column DataField="qty" />
    <Column DataField="sideqty" />
    <Column DataField="comment" />
    <Column DataField="planstdate" />
    <Column DataField="planendate" />
    <Column DataField="bomqty" />
    <Column DataField="toqty" />
    <Column DataField="jhdate" />
    <Column DataField="selected" />
  </GraspGrid>
  <GraspButton Name="__graspButton1" Text="DoSearch" />
  <GraspButton Name="AllSelect" Text="Select-all ticks every header and loads each header's lines into the cache" />
  <GraspButton Name="CancelSelect" Text="Clears ticks on headers and on all cached lines" />
  <GraspButton Name="QRCodeScan" Text="DoScan" />
  <GraspButton Name="BtnOK" Text="Builds the result" />
</Form>
