<Form>
  <XWGrid Name="gridWebShop" />
</Form>
