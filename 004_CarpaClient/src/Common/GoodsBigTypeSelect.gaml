<Form>
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="pfullname" />
  <TextEdit Name="entrycode" DataField="entrycode" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAddLeaf" Text="加入叶子" />
  <Button Name="btnAddType" Text="加入同类" />
  <Button Name="__button1" Text="查询" />
  <Button Name="__button2" Text="选择按钮事件" />
</Form>
