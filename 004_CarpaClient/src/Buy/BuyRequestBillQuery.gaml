<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
    <Column DataField="totalmoney" />
  </cc:RFGrid>
  <Button Name="__button1" Text="Reopens the query conditions dialog with notre=1" />
  <Button Name="btnshowbill" Text="doShowBill" />
  <Button Name="btndel" Text="doDelBill" />
  <Button Name="btndeit" Text="doModifyBill" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnFreeStop" Text="doFreeStop" />
  <Button Name="btnStopDetails" Text="doStopDetails" />
</Form>
