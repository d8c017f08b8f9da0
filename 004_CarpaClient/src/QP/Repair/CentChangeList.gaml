<Form>
  <TextLabel Name="hint" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="重新输入条件" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doShowLine" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
