<Form>
  <TextEdit Name="filter" DataField="filter" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
