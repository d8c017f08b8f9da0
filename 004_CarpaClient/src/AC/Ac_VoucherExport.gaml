<Form>
  <XWGrid Name="grid" />
  <ReportAction Name="voucher" />
</Form>
