<Form>
  <Label Name="SFullname" />
  <XWGrid Name="grid" />
  <ReportAction Name="Print" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="SubsidiaryLedger" Text="doSubsidiaryLedger" />
</Form>
