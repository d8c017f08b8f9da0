<Form>
  <Label Name="querydate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
