<Form>
  <Button Name="__button1" Text="BtnClick" />
</Form>
