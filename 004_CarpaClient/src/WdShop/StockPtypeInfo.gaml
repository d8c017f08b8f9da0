<Form>
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="btnSync" Text="库存同步" />
</Form>
