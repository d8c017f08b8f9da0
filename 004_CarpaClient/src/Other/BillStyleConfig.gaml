<Form>
  <ButtonEdit Name="Located" />
  <ListBox Name="BillType" />
  <XWGrid Name="Grid">
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
  </XWGrid>
  <GraspButton Name="Custom" Text="附加信息" />
</Form>
