<Form>
  <VPanel Name="AuditProcess" />
  <XWGrid Name="grid" />
  <HPanel Name="AuditPannel" />
  <MemoEdit Name="auditexplain" />
  <Button Name="__button1" Text="审核" />
  <Button Name="__button2" Text="反审核" />
</Form>
