<Form>
  <HiddenField Name="list" />
  <TextEdit Name="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnSave" Text="Puts the selected free items into the list field and closes the form" />
  <HSpacer Name="hsCustom" />
</Form>
