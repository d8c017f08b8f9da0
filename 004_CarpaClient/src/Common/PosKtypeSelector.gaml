<Form>
  <HiddenField Name="mKty" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="根据输入过滤返回" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="doAddKtype" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="__button2" Text="btnSelect事件" />
</Form>
