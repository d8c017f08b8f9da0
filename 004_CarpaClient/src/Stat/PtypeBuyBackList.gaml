<Form>
  <HiddenField Name="Red" />
  <HiddenField Name="parid" DataField="parid" />
  <Label Name="titlePage" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid">
    <Column DataField="taxtotal" />
    <Column DataField="inmoney" />
    <Column DataField="backmoney" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="录入采购退货单" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnRed" Text="显示红冲单据" />
  <Button Name="__button2" Text="显示明细" />
  <Button Name="__button3" Text="查看走势图" />
</Form>
