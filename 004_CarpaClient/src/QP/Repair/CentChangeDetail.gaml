<Form>
  <TextLabel Name="hint" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="单据查看功能" />
</Form>
