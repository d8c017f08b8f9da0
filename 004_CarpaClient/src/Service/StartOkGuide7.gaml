<Form>
  <Button Name="btnStock" Text="doStock" />
</Form>
