<Form>
  <RadioButtonList Name="SelectedMode" />
  <Button Name="__button1" Text="doOk" />
</Form>
