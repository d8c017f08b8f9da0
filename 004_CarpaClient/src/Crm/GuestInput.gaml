<Form>
  <GraspTextEdit Name="Fullname" />
  <GraspTextEdit Name="Namepy" />
  <GraspTextEdit Name="Usercode" />
  <GraspTextEdit Name="ClientTypeID" DataField="ClientTypeID" />
  <ButtonEdit Name="ClientType" />
  <GraspXWSelectorEdit Name="Area" />
  <GraspTextEdit Name="TradeType" />
  <GraspTextEdit Name="Address" />
  <GraspTextEdit Name="Post" />
  <GraspTextEdit Name="Telphone" />
  <GraspTextEdit Name="Fax" />
  <GraspTextEdit Name="Bakphone" />
  <GraspTextEdit Name="LegalPerson" />
  <GraspTextEdit Name="HomePage" />
  <GraspTextEdit Name="Email" />
  <GraspTextEdit Name="Bank" />
  <GraspTextEdit Name="TaxAccounts" />
  <GraspTextEdit Name="BankAccounts" />
  <Label Name="CreateFullname" />
  <Label Name="CreateTime" />
  <GraspGrid Name="MainGrid" />
  <GraspButton Name="DelBtn" Text="DoDelClick" />
  <GraspButton Name="AddBtn" Text="DoAddClick" />
  <GraspMemoEdit Name="Comment" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="BaseInfoBtn" Text="DoBaseInfoClick" />
  <GraspButton Name="ConfirmBtn" Text="DoConfirmClick" />
</Form>
