<Form>
  <NumberEdit Name="num" />
  <Button Name="__button1" Text="save" />
</Form>
