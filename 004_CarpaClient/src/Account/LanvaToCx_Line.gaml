<Form>
  <Label Name="lblTitle" />
  <TextLabel Name="cfullname" DataField="cfullname" />
  <XWGrid Name="grid" />
  <ReportAction Name="report" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="__button2" Text="doFilter" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
