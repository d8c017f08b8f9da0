<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="txtSearch" />
  <Button Name="__button1" Text="过滤" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="确认" />
</Form>
