<Form>
  <Button Name="__button1" Text="订单下载" />
  <Button Name="__button2" Text="运费匹配" />
  <Button Name="__button3" Text="更新商品基本信息" />
  <Button Name="__button4" Text="更新商品库存" />
</Form>
