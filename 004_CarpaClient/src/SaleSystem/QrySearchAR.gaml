<Form>
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="sBtype" />
  <DropDownEdit Name="Filter" DataField="Filter" />
  <CheckBox Name="includeYS" DataField="includeYS" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="QrySearchARGrid">
    <Column DataField="ArTotalYS" />
  </XWGrid>
  <Button Name="__button2" Text="DetailBills" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
