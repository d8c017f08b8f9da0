<Form>
  <DateEdit Name="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="QueryCondition" />
</Form>
