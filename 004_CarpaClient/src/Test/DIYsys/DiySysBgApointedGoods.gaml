<Form>
  <TextEdit Name="edusercode" />
  <TextEdit Name="edfullname" />
  <TextEdit Name="edentrycode" />
  <Button Name="__button1" Text="查询商品" />
  <XWGrid Name="GoodsList" />
  <Button Name="__button2" Text="查看当前行商品的详细信息" />
  <Button Name="__button3" Text="把选中的商品" />
</Form>
