<Form>
  <NumberEdit Name="Brokerage" />
  <Button Name="__button1" Text="DoClick" />
</Form>
