<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <cc:RFGrid Name="grid">
    <Column DataField="costtotal" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="显示单据" />
</Form>
