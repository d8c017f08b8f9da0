<Form>
  <Button Name="__button1" Text="login" />
</Form>
