<Form>
  <HiddenField Name="checkValue" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maoliper" />
  </XWGrid>
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doShowLine" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
