<Form>
  <Button Name="confirm" Text="Sends the whole form contents as one update" />
</Form>
