<Form>
  <Label Name="lblDate2" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="__button1" Text="通用单据查看事件" />
</Form>
