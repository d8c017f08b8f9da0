<Form>
  <TextLabel Name="Stype" />
  <XWGrid Name="grid" />
  <ReportAction Name="CountDownAcBalance" />
  <Button Name="__button1" Text="查询" />
</Form>
