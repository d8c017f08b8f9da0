<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <HPanel Name="freeitem" />
  <Button Name="querycondition" Text="doselect" />
  <CloseButton Name="btnClose" />
</Form>
