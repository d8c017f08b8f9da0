<Form>
  <XWSelectorEdit Name="Employee" />
  <Button Name="btnOk" Text="消除发生变化" />
</Form>
