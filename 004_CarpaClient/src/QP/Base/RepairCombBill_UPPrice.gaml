<Form>
  <DropDownEdit Name="ednewproperty" />
  <Label Name="lblshownew1" />
  <DropDownEdit Name="edproperty" />
  <DropDownEdit Name="edpflag" />
  <NumberEdit Name="edpvalues" />
  <DropDownEdit Name="edfloat" />
  <Label Name="lblshownew2" />
  <Label Name="lblscope" />
  <Button Name="btnOk" Text="doOk" />
</Form>
