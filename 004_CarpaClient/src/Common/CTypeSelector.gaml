<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BTypeLx" DataField="BTypeLx" />
  <HiddenField Name="GbtypeLimit" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <cc:FXGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
