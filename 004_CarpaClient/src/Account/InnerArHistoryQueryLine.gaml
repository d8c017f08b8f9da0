<Form>
  <TextLabel Name="enddate" DataField="enddate" />
  <TextLabel Name="repLabel" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
