<Form>
  <TextLabel Name="hint" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="Opens the detail page for the selected row" />
</Form>
