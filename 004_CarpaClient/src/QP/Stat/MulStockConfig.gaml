<Form>
  <HiddenField Name="hBillTypes" />
  <DropDownEdit Name="lx" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="保存所选单据类型" />
</Form>
