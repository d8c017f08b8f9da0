<Form>
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <DropDownEdit Name="Dropsjfw" />
  <DropDownEdit Name="Mode" />
  <DropDownEdit Name="Type" />
  <NumberEdit Name="Top" />
  <Button Name="btnOk" Text="OK simply defers to the form's own confirm handling" />
</Form>
