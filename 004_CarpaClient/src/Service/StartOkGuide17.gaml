<Form>
  <Button Name="btnStype" Text="doStype" />
</Form>
