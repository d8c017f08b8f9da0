<Form>
  <Button Name="btnAP" Text="doAP" />
</Form>
