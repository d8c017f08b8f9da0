<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BTypeLx" DataField="BTypeLx" />
  <HiddenField Name="Mbty" />
  <HiddenField Name="Mbty2" />
  <HiddenField Name="KbtypeLimit" />
  <HiddenField Name="GbtypeLimit" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="查询按钮触发事件" />
  <cc:FXGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnAdd" Text="添加往来单位" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="__button2" Text="The select button behaves exactly like a double click" />
</Form>
