<Form>
  <HiddenField Name="billtype" DataField="billtype" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <OkButton Name="__okButton1" Text="DoOk" />
</Form>
