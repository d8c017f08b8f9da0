<Form>
  <Button Name="btnBtype2" Text="doBtype2" />
</Form>
