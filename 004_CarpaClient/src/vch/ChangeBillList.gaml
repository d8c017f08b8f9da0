<Form>
  <HPanel Name="hpBillTitle" />
  <Label Name="BillTitle" />
  <TextEdit Name="Number" />
  <XWSelectorEdit Name="BCtype" />
  <XWSelectorEdit Name="Btype" />
  <TextEdit Name="Comment" />
  <DropDownEdit Name="IfAduit" />
  <XWSelectorEdit Name="Etype" />
  <XWSelectorEdit Name="InputNo" />
  <XWSelectorEdit Name="Auditor" />
  <DateEdit Name="AuditStartdate" />
  <DateEdit Name="AuditSenddate" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <Button Name="btnSearch" Text="doSearch" />
  <XWGrid Name="Grid" />
  <Button Name="__button1" Text="doAdd" />
  <Button Name="__button2" Text="doEdit" />
  <Button Name="__button3" Text="doDelete" />
  <Button Name="__button4" Text="doAudit" />
</Form>
