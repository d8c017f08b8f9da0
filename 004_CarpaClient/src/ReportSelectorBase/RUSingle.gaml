<Form>
  <XWGrid Name="grid" />
  <Button Name="Confirm" Text="doConfirm" />
</Form>
