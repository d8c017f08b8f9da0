<Form>
  <HiddenField Name="InComeData" />
  <HiddenField Name="OutPayData" />
  <HiddenField Name="SendCtypeId" />
  <XWGrid Name="gridin">
    <MultiSelectColumn Name="__卍gridin卍multiSelectColumn1" />
  </XWGrid>
  <XWGrid Name="gridout">
    <MultiSelectColumn Name="__卍gridout卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="DoOk" />
</Form>
