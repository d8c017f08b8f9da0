<Form>
  <NumberEdit Name="count" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
