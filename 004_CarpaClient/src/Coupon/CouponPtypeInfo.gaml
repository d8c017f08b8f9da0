<Form>
  <XWGrid Name="GridPtype">
    <XWNumberColumn Name="__卍GridPtype卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridPtype卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍GridPtype卍xWNumberColumn3" />
    <Column DataField="costtotal" />
  </XWGrid>
  <Button Name="__button1" Text="doConfirm" />
  <Button Name="__button2" Text="doCancel" />
</Form>
