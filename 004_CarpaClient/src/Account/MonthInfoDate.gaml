<Form>
  <HiddenField Name="fbtPeriod" DataField="fbtPeriod" />
  <XWGrid Name="HistoryGrid" />
  <Button Name="__button1" Text="********************client***********************************" />
</Form>
