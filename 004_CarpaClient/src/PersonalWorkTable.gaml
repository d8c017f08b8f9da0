<Form>
  <VBlock Name="hbItem" />
</Form>
