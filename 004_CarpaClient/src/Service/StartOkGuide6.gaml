<Form>
  <Button Name="btnEmployee" Text="doEmployee" />
</Form>
