<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="导入" />
  <Button Name="showmod" Text="修改" />
  <Button Name="BatchModify" Text="批量修改" />
  <Button Name="__button2" Text="显示父层级" />
</Form>
