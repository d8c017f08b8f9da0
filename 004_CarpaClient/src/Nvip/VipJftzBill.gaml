<Form>
  <TextEdit Name="billcode" />
  <DateEdit Name="billdate" DataField="billdate" />
  <XWSelectorEdit Name="etypeFullName" />
  <SelectorEdit Name="CardnoSeletor" />
  <TextEdit Name="cardno" DataField="cardno" />
  <TextEdit Name="ckr" />
  <NumberEdit Name="upcost" />
  <NumberEdit Name="downcost" />
  <NumberEdit Name="sumcost" />
  <Button Name="ReadCard" Text="doReadVipCard" />
  <Button Name="__button1" Text="doConfirm" />
  <Button Name="__button2" Text="doShowJf" />
</Form>
