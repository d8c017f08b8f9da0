<Form>
  <HiddenField Name="strHint" />
  <Label Name="hint" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="自定义过滤" />
  <Button Name="__button2" Text="双击事件" />
  <Button Name="__button3" Text="历史查询" />
  <Button Name="__button4" Text="显示图形" />
</Form>
