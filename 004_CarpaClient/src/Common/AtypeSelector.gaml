<Form>
  <HiddenField Name="mAty" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="创建账户" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="__button2" Text="增加按钮" />
</Form>
