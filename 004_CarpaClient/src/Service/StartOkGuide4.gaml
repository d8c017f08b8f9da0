<Form>
  <Button Name="btnBtype" Text="doBtype" />
</Form>
