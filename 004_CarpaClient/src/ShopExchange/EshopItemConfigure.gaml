<Form>
  <XWSelectorEdit Name="stype" />
  <DropDownEdit Name="Eshop" />
  <XWSelectorEdit Name="payfor" />
  <XWSelectorEdit Name="getfee" />
  <XWSelectorEdit Name="feeitem" />
  <XWSelectorEdit Name="comeinitem" />
  <XWSelectorEdit Name="sale" />
  <XWSelectorEdit Name="buyer" />
  <XWSelectorEdit Name="mall" />
  <XWSelectorEdit Name="freight" />
  <XWSelectorEdit Name="freightitem" />
  <XWSelectorEdit Name="atypeid" />
  <Button Name="__button1" Text="doSubmit" />
</Form>
