<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="VipSMSTemplateList" />
  <Button Name="btnSetDefault" Text="doSetDefault" />
  <Button Name="btnEdit" Text="doEdit" />
</Form>
