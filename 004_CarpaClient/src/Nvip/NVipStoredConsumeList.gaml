<Form>
  <XWGrid Name="grid" />
  <ReportAction Name="NVipStoredConsumeList" />
  <Button Name="btnFilter" Text="doFilter" />
</Form>
