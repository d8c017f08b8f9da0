<Form>
  <XWSelectorEdit Name="stypeFullName" />
  <DropDownEdit Name="Mode" />
  <DropDownEdit Name="Type" />
  <NumberEdit Name="Top" />
  <Button Name="btnOk" Text="doOk" />
</Form>
