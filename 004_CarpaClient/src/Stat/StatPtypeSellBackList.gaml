<Form>
  <HiddenField Name="ckRed" />
  <HiddenField Name="parid" DataField="parid" />
  <Label Name="titlePage" />
  <Label Name="startdate" />
  <Label Name="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="输入详细" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnRed" Text="显示红冲单据" />
  <Button Name="__button2" Text="显示明细" />
  <Button Name="__button3" Text="显示折线图" />
</Form>
