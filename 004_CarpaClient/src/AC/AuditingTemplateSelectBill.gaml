<Form>
  <HiddenField Name="billids" />
  <HiddenField Name="sdate" />
  <HiddenField Name="edate" />
  <Label Name="lblTitle" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="Each row must have a non-empty atid" />
</Form>
