<Form>
  <Button Name="btnAR" Text="doAR" />
</Form>
