<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="进行过滤查询所有数据" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="选择数据" />
</Form>
