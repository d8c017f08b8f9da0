<Form>
  <XWGrid Name="myAuditingGrid" />
</Form>
