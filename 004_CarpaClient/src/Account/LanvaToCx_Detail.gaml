<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="bfullname" DataField="bfullname" />
  <Label Name="pretotal" DataField="pretotal" />
  <Label Name="npretotal" DataField="npretotal" />
  <cc:RFGrid Name="grid" />
  <ReportAction Name="report" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
