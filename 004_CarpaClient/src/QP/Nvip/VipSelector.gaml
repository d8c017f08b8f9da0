<Form>
  <HiddenField Name="vipcardid" DataField="vipcardid" />
  <HiddenField Name="vipcardcode" DataField="vipcardcode" />
  <HiddenField Name="BName" />
  <HiddenField Name="CartdState" />
  <HiddenField Name="EndDate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
