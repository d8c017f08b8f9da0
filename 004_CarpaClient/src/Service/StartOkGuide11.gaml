<Form>
  <Button Name="btnIniGoods" Text="doIniGoods" />
</Form>
