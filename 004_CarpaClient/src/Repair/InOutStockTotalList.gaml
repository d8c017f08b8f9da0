<Form>
  <HiddenField Name="showsumInfo" />
  <TextLabel Name="startdate" DataField="startdate" />
  <TextLabel Name="enddate" DataField="enddate" />
  <TextLabel Name="kfullname" DataField="kfullname" />
  <TextLabel Name="selectPtype" />
  <TextLabel Name="efullname" DataField="efullname" />
  <TextLabel Name="costHint" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="查询输入条件界面" />
  <Button Name="__button2" Text="doQuery" />
  <Button Name="__button3" Text="doConfig" />
  <Button Name="__button4" Text="doShowDetail" />
</Form>
