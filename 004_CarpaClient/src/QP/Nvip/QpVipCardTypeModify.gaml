<Form>
  <TextEdit Name="VipCardId" />
  <TextEdit Name="vipcardcode" DataField="vipcardcode" />
  <Button Name="ReadCard" Text="doReadVipCard" />
  <XWSelectorEdit Name="btypeFullName" />
  <TextEdit Name="vipcardtypeid" DataField="vipcardtypeid" />
  <TextEdit Name="OldCardType" />
  <Button Name="btnOk" Text="With a reader the card is read again at confirm time" />
</Form>
