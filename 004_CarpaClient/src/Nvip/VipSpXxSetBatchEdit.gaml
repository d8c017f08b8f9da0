<Form>
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <HiddenField Name="usercode" DataField="usercode" />
  <HiddenField Name="fullname" DataField="fullname" />
  <DropDownEdit Name="l1" />
  <NumberEdit Name="y1" />
  <DropDownEdit Name="l2" />
  <NumberEdit Name="y2" />
  <DropDownEdit Name="l3" />
  <NumberEdit Name="y3" />
  <DropDownEdit Name="l4" />
  <NumberEdit Name="y4" />
  <DropDownEdit Name="d5" />
  <DropDownEdit Name="l5" />
  <NumberEdit Name="y5" />
  <DropDownEdit Name="d6" />
  <DropDownEdit Name="l6" />
  <NumberEdit Name="y6" />
  <DropDownEdit Name="d7" />
  <DropDownEdit Name="l7" />
  <NumberEdit Name="y7" />
  <DropDownEdit Name="d8" />
  <DropDownEdit Name="l8" />
  <NumberEdit Name="y8" />
  <DropDownEdit Name="d9" />
  <DropDownEdit Name="l9" />
  <NumberEdit Name="y9" />
  <DropDownEdit Name="jf" DataField="jf" />
  <Button Name="__button1" Text="Checks the inputs" />
</Form>
