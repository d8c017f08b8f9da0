<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="sKtype2" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Branch3" />
  <Button Name="__button1" Text="DoOk" />
</Form>
