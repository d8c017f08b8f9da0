<Form>
  <TextEdit Name="billcode" />
  <DateEdit Name="billdate" DataField="billdate" />
  <XWSelectorEdit Name="etypeFullName" />
  <SelectorEdit Name="CardnoSeletor" />
  <TextEdit Name="cardno" DataField="cardno" />
  <TextEdit Name="ckr" />
  <TextEdit Name="reason" />
  <NumberEdit Name="upcost" />
  <NumberEdit Name="downcost" />
  <NumberEdit Name="sumcost" />
  <Button Name="ReadCard" Text="读取会员卡信息" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
