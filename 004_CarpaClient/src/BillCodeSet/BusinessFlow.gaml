<Form>
  <Label Name="lblmmoLevel1" />
  <XWSelectorEdit Name="lblmmoLevel2" />
  <XWSelectorEdit Name="lblmmoLevel3" />
  <XWSelectorEdit Name="lblmmoLevel4" />
  <XWSelectorEdit Name="lblmmoLevel5" />
  <Button Name="__button1" Text="SelectBill" />
  <Button Name="__button2" Text="CheckLevel" />
  <Button Name="__button3" Text="DoOk" />
</Form>
