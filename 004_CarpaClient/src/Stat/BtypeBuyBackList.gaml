<Form>
  <HiddenField Name="Red" />
  <Label Name="lblTitle" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="taxtotal" />
    <Column DataField="inmoney" />
    <Column DataField="backmoney" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnRed" Text="doRed" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="进货查询报表显示明细" />
</Form>
