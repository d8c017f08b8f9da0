<Form>
  <HiddenField Name="r1v" />
  <HiddenField Name="r2v" />
  <HiddenField Name="value" />
  <HiddenField Name="trackpricelist" DataField="trackpricelist" />
  <RadioButton Name="r2" Text="doShowPriceTrack" />
  <RadioButton Name="r1" Text="doShowPriceTrack" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
