<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="price" />
    <Column DataField="total" />
  </XWGrid>
  <XWPrintButton Name="print" />
  <Button Name="__button1" Text="doSerch" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="doShowLine" />
</Form>
