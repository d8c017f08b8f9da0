<Form>
  <Label Name="lable" />
  <TextEdit Name="feedback" />
  <XWSelectorEdit Name="etypeid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
