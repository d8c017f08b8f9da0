<Form>
  <Button Name="btnOperator" Text="Opens the user configuration page as a separate MDI page" />
</Form>
