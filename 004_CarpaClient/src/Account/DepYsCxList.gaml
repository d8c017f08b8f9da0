<Form>
  <HiddenField Name="ntype" DataField="ntype" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doShowDwDetail" />
  <Button Name="__button2" Text="doShowZyDetail" />
  <Button Name="__button3" Text="doShowLine" />
</Form>
