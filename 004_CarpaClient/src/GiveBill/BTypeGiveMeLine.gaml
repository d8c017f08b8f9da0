<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnHiddenZero" Text="Despite its name" />
  <Button Name="btnShowZero" Text="Hides zero-quantity lines again" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
