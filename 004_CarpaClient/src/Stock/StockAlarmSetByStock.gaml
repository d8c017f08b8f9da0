<Form>
  <TextLabel Name="lbltiltle" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
  </XWGrid>
  <Button Name="btnPre" Text="doSetInput" />
</Form>
