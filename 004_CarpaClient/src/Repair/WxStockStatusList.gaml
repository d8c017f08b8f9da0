<Form>
  <HiddenField Name="ktypename" DataField="ktypename" />
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="enddate" DataField="enddate" />
  <HiddenField Name="sCostPrice" />
  <HiddenField Name="serialdate" />
  <TextLabel Name="strhint" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doShowDetail" />
  <Button Name="__button2" Text="doShowLine" />
  <Button Name="__button3" Text="doDistribute" />
  <Button Name="pcBtn" Text="doPcMx" />
  <Button Name="__button4" Text="查看历史实时库存" />
  <Button Name="__button5" Text="切仓库" />
  <Button Name="__button6" Text="doQuery" />
  <Button Name="__button7" Text="doPtypeQuery" />
  <Button Name="__button8" Text="查看商品的序列号库存" />
</Form>
