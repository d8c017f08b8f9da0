<Form>
  <HiddenField Name="Merchantid" />
  <TextEdit Name="MerchantName" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
