<Form>
  <XWGrid Name="gridin" />
  <XWGrid Name="gridout">
    <XWNumberColumn Name="__卍gridout卍xWNumberColumn1" />
  </XWGrid>
  <OkButton Name="__okButton1" Text="DoOk" />
</Form>
