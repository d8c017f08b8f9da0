<Form>
  <VPanel Name="vpanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Btype" />
  <Button Name="btnOk" Text="doOk" />
</Form>
