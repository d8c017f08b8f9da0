<Form>
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="sBtype" />
  <DropDownEdit Name="Filter" DataField="Filter" />
  <CheckBox Name="includeYF" DataField="includeYF" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="QrySearchAPGrid">
    <Column DataField="ApTotalYF" />
  </XWGrid>
  <Button Name="__button2" Text="Opens the bill detail page for the selected supplier" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
