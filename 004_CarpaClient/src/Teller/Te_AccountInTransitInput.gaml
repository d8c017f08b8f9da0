<Form>
  <DateEdit Name="businessdate" />
  <DateEdit Name="endbusinessdate" />
  <XWSelectorEdit Name="bankaccount" />
  <Button Name="__button1" Text="OnSearch" />
</Form>
