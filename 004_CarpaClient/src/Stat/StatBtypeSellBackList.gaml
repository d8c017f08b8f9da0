<Form>
  <HiddenField Name="ckRed" />
  <Label Name="lblTitle" />
  <Label Name="startdate" />
  <Label Name="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnRed" Text="doRed" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="销售查询报表显示明细" />
</Form>
