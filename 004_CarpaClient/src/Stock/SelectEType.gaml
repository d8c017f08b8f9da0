<Form>
  <XWSelectorEdit Name="Employee" />
  <Button Name="doOk" Text="doVaildata" />
</Form>
