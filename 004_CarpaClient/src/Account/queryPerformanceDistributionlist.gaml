<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnLine" Text="双击数据行打开对应单据查看单据明细" />
  <Button Name="__button2" Text="双击数据行打开对应原始单据" />
</Form>
