<Form>
  <Button Name="confirm" Text="doConfirm" />
</Form>
