<Form>
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <DateEdit Name="TCStartDate" />
  <DateEdit Name="TCEndDate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <DropDownEdit Name="auditState" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Scheme" />
  <XWSelectorEdit Name="Stype" />
  <Button Name="__button1" Text="执行" />
  <XWGrid Name="grid" />
  <Button Name="btnConfirm" Text="确定并返回按钮" />
</Form>
