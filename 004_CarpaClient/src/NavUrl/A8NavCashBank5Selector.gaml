<Form>
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <DropDownEdit Name="Mode" />
  <NumberEdit Name="Top" />
  <Button Name="btnOk" Text="doOk" />
</Form>
