<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnHiddenZero" Text="A cloned param set keeps the pager's own params unchanged until Refresh" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
