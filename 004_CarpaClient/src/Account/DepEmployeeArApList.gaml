<Form>
  <HiddenField Name="strHint" />
  <Label Name="hint" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="历史余额" />
  <Button Name="__button4" Text="doShowLine" />
</Form>
