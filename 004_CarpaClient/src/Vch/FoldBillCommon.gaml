<Form>
  <Label Name="MarkTitle" />
  <RadioButtonList Name="rgpDraft" DataField="rgpDraft" />
  <GraspGrid Name="GridBill">
    <Column DataField="begindate" />
    <Column DataField="enddate" />
    <Column DataField="ptypeid" />
    <Column DataField="ktypeid" />
    <Column DataField="dtypeid" />
    <Column DataField="todate" />
    <Column DataField="btypeid" />
    <Column DataField="prodqty" />
    <Column DataField="useqty" />
    <Column DataField="startdate" />
    <Column DataField="factdate" />
    <Column DataField="factqty" />
    <Column DataField="arrivaldate" />
    <Column DataField="savedate" />
    <Column DataField="comment" />
    <Column DataField="date" />
  </GraspGrid>
  <GraspGrid Name="GridDetails">
    <Column DataField="discount" />
    <Column DataField="discountprice" />
    <Column DataField="discounttotal" />
    <Column DataField="tax" />
    <Column DataField="tax_total" />
    <Column DataField="asscostprice" />
    <Column DataField="prodate" />
    <Column DataField="usefulenddate" />
    <Column DataField="blockno" />
    <Column DataField="comment" />
    <Column DataField="sideqty" />
  </GraspGrid>
  <GraspButton Name="__graspButton1" Text="搜索" />
  <GraspButton Name="QRCodeScan" Text="快速调单" />
  <GraspButton Name="BtnOK" Text="确认操作" />
</Form>
