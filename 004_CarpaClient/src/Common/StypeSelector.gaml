<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="进行数据模糊查询" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="进入下一级" />
</Form>
