<Form>
  <RadioButtonList Name="rblUnitList" />
  <Button Name="btnOk" Text="doOK" />
</Form>
