<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="点击查找" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
