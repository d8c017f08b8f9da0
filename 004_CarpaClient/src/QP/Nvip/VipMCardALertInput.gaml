<Form>
  <NumberEdit Name="intday" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
