<Form>
  <Label Name="btype" DataField="btype" />
  <Label Name="hint" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
