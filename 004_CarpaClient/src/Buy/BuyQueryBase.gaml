<Form>
  <TextLabel Name="kfullnametext" />
  <XWGrid Name="grid">
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="taxtotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查询条件" />
  <Button Name="__button2" Text="Left empty on purpose" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button3" Text="明细查询" />
  <Button Name="__button4" Text="详细信息" />
</Form>
