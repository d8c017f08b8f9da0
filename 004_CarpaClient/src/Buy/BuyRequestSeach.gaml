<Form>
  <Label Name="lable" />
  <XWSelectorEdit Name="ktypeid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
