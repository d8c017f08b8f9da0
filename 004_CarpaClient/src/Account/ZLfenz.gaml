<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sBtype" />
  <XWGrid Name="zlfzgrid">
    <XWNumberColumn Name="__卍zlfzgrid卍xWNumberColumn1" />
  </XWGrid>
  <XWGrid Name="khgrid" />
  <Button Name="__button1" Text="Removes the selected customer row" />
  <Button Name="__button2" Text="DelAll" />
  <Button Name="__button3" Text="DoOk" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
</Form>
