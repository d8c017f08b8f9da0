<Form>
  <XWSelectorEdit Name="Merchant" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
