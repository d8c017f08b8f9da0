<Form>
  <MonthEdit Name="meBeginDay" />
  <DayEdit Name="edBeginDay" />
  <MonthEdit Name="meEndDay" />
  <DayEdit Name="edEndDay" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
</Form>
