<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="title" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <cc:RFGrid Name="grid">
    <Column DataField="dealbtypeid" />
    <Column DataField="stypeid" />
    <Column DataField="dtypeid" />
    <Column DataField="etypeid" />
  </cc:RFGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
