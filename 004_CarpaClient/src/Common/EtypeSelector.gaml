<Form>
  <HiddenField Name="mEty" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="过滤器改变" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="增加职员" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="__button2" Text="当确定按钮被单击时触发" />
</Form>
