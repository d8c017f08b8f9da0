<Form>
  <HiddenField Name="billnumberids" />
  <XWGrid Name="grid" />
  <XWGrid Name="grid2" />
  <ReportAction Name="__reportAction1" />
  <Button Name="__button1" Text="查看单据连续打印说明" />
</Form>
