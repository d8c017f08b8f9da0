<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="outprice" />
    <Column DataField="outtotal" />
    <Column DataField="inprice" />
    <Column DataField="intotal" />
    <Column DataField="differentialtotal" />
  </XWGrid>
  <XWPrintButton Name="print" />
  <Button Name="__button1" Text="doInput" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="单品明细" />
  <Button Name="__button3" Text="单品折线图" />
</Form>
