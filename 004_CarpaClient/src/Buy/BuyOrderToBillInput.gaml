<Form>
  <Button Name="__button1" Text="Only raises OK" />
</Form>
