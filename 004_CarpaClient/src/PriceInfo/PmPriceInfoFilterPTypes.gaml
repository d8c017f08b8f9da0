<Form>
  <HiddenField Name="mptypeid" />
  <HiddenField Name="hptypeid" />
  <XWSelectorEdit Name="Scategory" />
  <RadioButtonList Name="stopuse" />
  <Button Name="__button1" Text="点击确定按钮" />
</Form>
