<Form>
  <HiddenField Name="ntype" DataField="ntype" />
  <Label Name="repname" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="datstartdate" DataField="datstartdate" />
  <Label Name="datenddate" DataField="datenddate" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="doShowLine" />
</Form>
