<Form>
  <Button Name="__button1" Text="DoData" />
  <TextEdit Name="database" />
</Form>
