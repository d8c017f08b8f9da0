<Form>
  <XWGrid Name="Grid" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAdd" Text="doAdd" />
  <HSpacer Name="hsCustom" />
</Form>
