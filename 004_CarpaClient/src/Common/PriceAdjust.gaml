<Form>
  <HiddenField Name="returndata" />
  <DropDownEdit Name="ednewproperty" />
  <DropDownEdit Name="edproperty" />
  <DropDownEdit Name="edpflag" />
  <NumberEdit Name="edpvalues" />
  <DropDownEdit Name="edfloat" />
  <Button Name="btnOk" Text="确定" />
</Form>
