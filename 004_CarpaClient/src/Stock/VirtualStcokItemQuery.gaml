<Form>
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <HPanel Name="freeitem" />
  <CloseButton Name="btnClose" />
</Form>
