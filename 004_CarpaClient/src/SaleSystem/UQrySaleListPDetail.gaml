<Form>
  <Label Name="txtShowDate" />
  <RadioButtonList Name="rblDisplayMode" />
</Form>
