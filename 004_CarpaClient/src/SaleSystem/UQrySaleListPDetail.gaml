<Form xmlns:dc="CarpaClient.Controls">
  <Label Name="txtShowDate" />
  <RadioButtonList Name="rblDisplayMode" />
  <dc:DressGrid Name="grid" />
</Form>
