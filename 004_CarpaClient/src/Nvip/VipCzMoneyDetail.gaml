<Form>
  <Label Name="querydate" />
  <TextLabel Name="vipcardcode" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
