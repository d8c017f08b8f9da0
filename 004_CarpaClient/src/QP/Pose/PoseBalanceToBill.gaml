<Form>
  <HiddenField Name="StypeName" />
  <HiddenField Name="CashAtype" />
  <HiddenField Name="BankAtype" />
  <HiddenField Name="YsAtype" />
  <HiddenField Name="StoreCardAtype" />
  <HiddenField Name="Vchid" />
  <TextEdit Name="Cash" />
  <TextEdit Name="Bank" />
  <TextEdit Name="YS" />
  <TextEdit Name="StoreCard" />
  <NumberEdit Name="Tax" />
  <RadioButton Name="RbIsPassCheck" />
  <RadioButton Name="RbIsticketcount" />
  <MemoEdit Name="Result" />
  <Button Name="__button1" Text="执行结转" />
  <CloseButton Name="__closeButton1" Text="关闭" />
</Form>
