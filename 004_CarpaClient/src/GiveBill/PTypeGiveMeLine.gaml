<Form>
  <Button Name="__button1" Text="doShowDetail" />
</Form>
