<Form>
  <HiddenField Name="ptypeid" />
  <HiddenField Name="ktypeid" />
  <HiddenField Name="costing" />
  <HiddenField Name="GoodsNum" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfrin" />
</Form>
