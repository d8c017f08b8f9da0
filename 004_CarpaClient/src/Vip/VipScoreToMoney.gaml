<Form>
  <XWSelectorEdit Name="vipno" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="beforeScore" />
  <NumberEdit Name="beforeMoney" />
  <NumberEdit Name="nowScore" />
  <NumberEdit Name="nowMoney" />
  <TextEdit Name="afterScore" />
  <NumberEdit Name="afterMoney" />
  <Button Name="__button1" Text="Same as doConfirm" />
  <Button Name="__button2" Text="Submits the conversion with the data as entered" />
</Form>
