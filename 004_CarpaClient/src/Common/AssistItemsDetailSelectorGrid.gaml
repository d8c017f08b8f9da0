<Form>
  <TextEdit Name="txtQuery" />
  <Button Name="__button1" Text="处理过滤事件" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doOK" />
</Form>
