<Form>
  <XWSelectorEdit Name="TeBankAccount" />
  <Label Name="BankAtypeFullname" />
  <DateEdit Name="RelevanceDate" />
  <DropDownEdit Name="AccountCurrency" />
  <DropDownEdit Name="IsContain" />
  <Button Name="__button1" Text="查询" />
  <XWGrid Name="gridjournal" />
  <XWGrid Name="gridstatement" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="CheckRelevance" Text="doCheckRelevance" />
  <Button Name="AutoCheckRelevanceCondition" Text="doAutoCheckRelevanceCondition" />
  <Button Name="AutoCheckRelevance" Text="doAutoCheckRelevance" />
  <Button Name="CancelCheckRelevance" Text="doCancelCheckRelevance" />
</Form>
