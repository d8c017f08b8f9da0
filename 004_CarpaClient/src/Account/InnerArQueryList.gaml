<Form>
  <TextLabel Name="repLabel" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doInput" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="doShowHistory" />
</Form>
