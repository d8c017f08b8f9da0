<Form>
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="查看产品模型走势" />
  <Button Name="__button2" Text="查看产品模型动态" />
</Form>
