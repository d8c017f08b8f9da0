<Form>
  <Button Name="__button1" Text="doConfirm" />
</Form>
